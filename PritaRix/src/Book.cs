[System.Serializable]
[System.Xml.Serialization.XmlType(Namespace = "http://types.webservices.ticketing.vendor.example/xsd")]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.1432")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
public class Book : ServiceObject {
    /// <remarks/>
    public int bookCustomerId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool bookCustomerIdSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string bookCustomerName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string bookCustomerPesel { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string bookDate { get; set; }
    /// <remarks/>
    public double bookExtraPay { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool bookExtraPaySpecified { get; set; }
    /// <remarks/>
    public int bookGroupNumber { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool bookGroupNumberSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string bookPriceName { get; set; }
    /// <remarks/>
    public double bookPriceValue { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool bookPriceValueSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string bookTime { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string categoryName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string eventDate { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string eventName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string eventTime { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string facilityName { get; set; }
    /// <remarks/>
    public int idBookItem { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool idBookItemSpecified { get; set; }
    /// <remarks/>
    public int orderId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool orderIdSpecified { get; set; }
    /// <remarks/>
    public int orderItemId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool orderItemIdSpecified { get; set; }
    /// <remarks/>
    public int performanceId { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnore]
    public bool performanceIdSpecified { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string performanceName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string placeName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string platformName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string rowName { get; set; }
    /// <remarks/>
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    public string sectionName { get; set; }
}
