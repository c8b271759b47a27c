[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.Diagnostics.DebuggerStepThrough]
public class Status {
    /// <remarks/>
    public int errorCode { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool errorCodeSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string errorDesc { get; set; }
}
