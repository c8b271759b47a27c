[System.Serializable]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
public class Seat : ServiceObject {
    /// <remarks/>
    public bool auto { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool autoSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement("availablePrices", IsNullable = true)]
    public Price[] availablePrices { get; set; }
    /// <remarks/>
    public int categoryId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool categoryIdSpecified { get; set; }
    /// <remarks/>
    public bool free { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool freeSpecified { get; set; }
    /// <remarks/>
    public int idSeat { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idSeatSpecified { get; set; }
    /// <remarks/>
    public int placeCell { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool placeCellSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string placeCellName { get; set; }
    /// <remarks/>
    public int placeRow { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool placeRowSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string placeRowName { get; set; }
    /// <remarks/>
    public int places { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool placesSpecified { get; set; }
    /// <remarks/>
    public int sectorId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool sectorIdSpecified { get; set; }
    /// <remarks/>
    public bool show { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool showSpecified { get; set; }
    /// <remarks/>
    public int tribuneId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool tribuneIdSpecified { get; set; }
}
