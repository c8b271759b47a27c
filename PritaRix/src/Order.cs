[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class Order : ServiceObject {
    /// <remarks/>
    public int idOrder { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string orderNumber { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement("orderItems", IsNullable = true)]
    public OrderItem[] orderItems { get; set; }
}
