// idRootEvent is what getSubEvents takes as rootEventId.
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class RootEvent : ServiceObject {
    /// <remarks/>
    public int idRootEvent { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string name { get; set; }
}
