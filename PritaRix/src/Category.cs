[System.Serializable]
[System.Diagnostics.DebuggerStepThrough]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.ComponentModel.DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
public class Category : ServiceObject {
    /// <remarks/>
    public int idCategories { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idCategoriesSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string name { get; set; }
}
