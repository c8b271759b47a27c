[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class Price : ServiceObject {
    /// <remarks/>
    public int categoryId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool categoryIdSpecified { get; set; }
    /// <remarks/>
    public int idPrice { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idPriceSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string priceName { get; set; }
    /// <remarks/>
    public double priceValue { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool priceValueSpecified { get; set; }
    /// <remarks/>
    public bool reduced { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool reducedSpecified { get; set; }
}
