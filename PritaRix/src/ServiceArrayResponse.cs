[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class ServiceArrayResponse {
    /// <remarks/>
    [System.Xml.Serialization.XmlElement("response", IsNullable = true)]
    public ServiceObject[] response { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public Status status { get; set; }
}
