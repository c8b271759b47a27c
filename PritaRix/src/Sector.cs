[System.Serializable]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
public class Sector : ServiceObject {
    /// <remarks/>
    public int availablePlace { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool availablePlaceSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string code { get; set; }
    /// <remarks/>
    public int idSector { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idSectorSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string name { get; set; }
    /// <remarks/>
    public int tribuneId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool tribuneIdSpecified { get; set; }
}
