[System.Serializable]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
public class Tribune : ServiceObject {
    /// <remarks/>
    public int availablePlace { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool availablePlaceSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string code { get; set; }
    /// <remarks/>
    public int idTribune { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idTribuneSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string name { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement("sectors", IsNullable = true)]
    public Sector[] sectors { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string sectorsMap { get; set; }
}
