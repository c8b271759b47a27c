[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class OrderItem : ServiceObject {
    /// <remarks/>
    public int idOrderItem { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string ticketNumber { get; set; }
}
