/*
 * Plain data contracts that WCF's DataContractSerializer reads from and writes to GService SOAP
 * messages, all in one contract namespace. Each operation pairs a Request… wrapper with a
 * Response… wrapper. The request wrapper holds RequestHeader credentials and a payload in
 * RequestObject. The response wrapper carries the request type in Request, plus ResponseObject,
 * Status, ErrorCode and ErrorMessage. Every class implements IExtensibleDataObject, so elements
 * the service sends that no member matches are kept in ExtensionData and written back out if the
 * same object is sent again. The classes hold no logic and share no state.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EvriZo.GeisServiceReference
{
    // Data contracts of GService that Reference.cs and Reference.RequestsAndPayloads.cs name but do not hold. Only the
    // callers' members are known (Header/RequestObject, ErrorCode/ErrorMessage/Request/ResponseObject/
    // Status, LabelData[].Data, PickupListData); the other members are the plain ones a courier
    // order needs. Members are in alphabetical order, as the data contract serializer writes them.

    [DataContract(Name = "RequestHeader", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RequestHeader : IExtensibleDataObject
    {
        /// <summary>
        /// The data contract serializer fills ExtensionData with unmatched elements. XmlIgnore
        /// keeps XmlSerializer from trying to write it, and since it carries no DataMember it is
        /// never part of the contract itself.
        /// </summary>
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// ApiKey and Login travel in the Header of every request wrapper. A null value is still
        /// written, as an element marked nil, because EmitDefaultValue is left at its default.
        /// </summary>
        [DataMember]
        public string ApiKey { get; set; }
        [DataMember]
        public string Login { get; set; }
    }

    [DataContract(Name = "Address", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class Address : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Both sender and delivery addresses use this type. The five strings get no length or
        /// format checks here, so whatever the caller sets, null included, reaches the service as
        /// is.
        /// </summary>
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Street { get; set; }
        [DataMember]
        public string ZipCode { get; set; }
    }

    [DataContract(Name = "Contact", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class Contact : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public string Phone { get; set; }
    }

    [DataContract(Name = "ExportItem", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ExportItem : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// CountItems and Weight are value types, so an item never filled in still goes out with 0
        /// and 0m rather than as a missing element.
        /// </summary>
        [DataMember]
        public int CountItems { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public decimal Weight { get; set; }
    }

    [DataContract(Name = "ExportService", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ExportService : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Parameter { get; set; }
    }

    [DataContract(Name = "MergedItem", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class MergedItem : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string PackNumber { get; set; }
    }

    [DataContract(Name = "RangeRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RangeRequest : IExtensibleDataObject
    {
        /// <summary>
        /// RangeRequest declares no data members, so it serializes as an empty element, and
        /// anything the service puts inside it lands only in ExtensionData.
        /// </summary>
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract(Name = "PickUpRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class PickUpRequest : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public int CountItems { get; set; }
        [DataMember]
        public string Note { get; set; }
        /// <summary>
        /// PickUpDate is a non-nullable DateTime, so an unset date is sent as DateTime.MinValue.
        /// Its Kind decides whether the serializer writes a UTC marker, a local offset or no zone
        /// at all.
        /// </summary>
        [DataMember]
        public DateTime PickUpDate { get; set; }
        /// <summary>
        /// SenderAddress and SenderContact are written as nested child elements in name order,
        /// after PickUpDate and before Weight.
        /// </summary>
        [DataMember]
        public Address SenderAddress { get; set; }
        [DataMember]
        public Contact SenderContact { get; set; }
        [DataMember]
        public decimal Weight { get; set; }
    }

    [DataContract(Name = "PickUp", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class PickUp : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// PickUp is what CreatePickUp returns in ResponseObject; PickUpNumber is the value the
        /// service assigns and the caller reads back.
        /// </summary>
        [DataMember]
        public string PickUpNumber { get; set; }
        [DataMember]
        public DateTime PickUpDate { get; set; }
    }

    [DataContract(Name = "ExportRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ExportRequest : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Members are written in name order, so DeliveryAddress always comes first and Weight
        /// last. Reordering the properties in code changes nothing on the wire, but renaming one
        /// changes both its element name and its position.
        /// </summary>
        [DataMember]
        public Address DeliveryAddress { get; set; }
        [DataMember]
        public Contact DeliveryContact { get; set; }
        /// <summary>
        /// A null array is written as a nil element, while an empty array is written as an empty
        /// element.
        /// </summary>
        [DataMember]
        public ExportItem[] ExportItems { get; set; }
        [DataMember]
        public ExportService[] ExportServices { get; set; }
        [DataMember]
        public string Note { get; set; }
        [DataMember]
        public DateTime PickUpDate { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public Address SenderAddress { get; set; }
        [DataMember]
        public Contact SenderContact { get; set; }
        /// <summary>
        /// A decimal is serialized with invariant formatting, so 12.5 is written as 12.5 whatever
        /// the machine's culture.
        /// </summary>
        [DataMember]
        public decimal Weight { get; set; }
    }

    [DataContract(Name = "LabelRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class LabelRequest : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string Format { get; set; }
        [DataMember]
        public string[] PackNumbers { get; set; }
    }

    [DataContract(Name = "LabelData", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class LabelData : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// A byte array travels as base64 text and is decoded back to raw bytes on receipt, so
        /// callers read the label content directly; PackNumber pairs those bytes with their
        /// package.
        /// </summary>
        [DataMember]
        public byte[] Data { get; set; }
        [DataMember]
        public string PackNumber { get; set; }
    }

    [DataContract(Name = "LabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class LabelResponse : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// When the service sends no LabelData element, this property is null rather than an empty
        /// array.
        /// </summary>
        [DataMember]
        public LabelData[] LabelData { get; set; }
    }

    [DataContract(Name = "PickupListRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class PickupListRequest : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// PickUpDate is the only criterion, with the same MinValue default and Kind-dependent zone
        /// output as PickUpRequest.PickUpDate.
        /// </summary>
        [DataMember]
        public DateTime PickUpDate { get; set; }
    }

    [DataContract(Name = "PickupListResponse", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class PickupListResponse : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public byte[] PickupListData { get; set; }
    }

    [DataContract(Name = "RequestOfPickUpRequestHUsxwOXq", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RequestOfPickUpRequestHUsxwOXq : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Header carries the credentials and RequestObject the payload; the four Request… wrappers
        /// differ only in payload type. Each contract Name, suffix included, must match the
        /// service's exactly, or the element is not recognized.
        /// </summary>
        [DataMember]
        public RequestHeader Header { get; set; }
        [DataMember]
        public PickUpRequest RequestObject { get; set; }
    }

    [DataContract(Name = "RequestOfExportRequestHUsxwOXq", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RequestOfExportRequestHUsxwOXq : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public RequestHeader Header { get; set; }
        [DataMember]
        public ExportRequest RequestObject { get; set; }
    }

    [DataContract(Name = "RequestOfLabelRequestHUsxwOXq", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RequestOfLabelRequestHUsxwOXq : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public RequestHeader Header { get; set; }
        [DataMember]
        public LabelRequest RequestObject { get; set; }
    }

    [DataContract(Name = "RequestOfPickupListRequestHUsxwOXq", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class RequestOfPickupListRequestHUsxwOXq : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public RequestHeader Header { get; set; }
        [DataMember]
        public PickupListRequest RequestObject { get; set; }
    }

    [DataContract(Name = "ResponseOfPickUpRequestPickUppMtQ0fwN", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ResponseOfPickUpRequestPickUppMtQ0fwN : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Status tells success from failure, and ErrorCode and ErrorMessage carry the service's
        /// explanation. ResponseObject holds the PickUp result and is typed for this operation
        /// only.
        /// </summary>
        [DataMember]
        public string ErrorCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public RequestOfPickUpRequestHUsxwOXq Request { get; set; }
        [DataMember]
        public PickUp ResponseObject { get; set; }
        [DataMember]
        public ResponseStatus Status { get; set; }
    }

    [DataContract(Name = "ResponseOfLabelRequestLabelResponsepMtQ0fwN", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ResponseOfLabelRequestLabelResponsepMtQ0fwN : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string ErrorCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public RequestOfLabelRequestHUsxwOXq Request { get; set; }
        [DataMember]
        public LabelResponse ResponseObject { get; set; }
        [DataMember]
        public ResponseStatus Status { get; set; }
    }

    [DataContract(Name = "ResponseOfPickupListRequestPickupListResponsepMtQ0fwN", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class ResponseOfPickupListRequestPickupListResponsepMtQ0fwN : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember]
        public string ErrorCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public RequestOfPickupListRequestHUsxwOXq Request { get; set; }
        [DataMember]
        public PickupListResponse ResponseObject { get; set; }
        [DataMember]
        public ResponseStatus Status { get; set; }
    }

    [DataContract(Name = "HealhtyResponse", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    [Serializable]
    public partial class HealhtyResponse : IExtensibleDataObject
    {
        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// HealhtyResponse has no Request or ResponseObject, only the status fields. Its contract
        /// Name is matched exactly as written.
        /// </summary>
        [DataMember]
        public string ErrorCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public ResponseStatus Status { get; set; }
    }

    /// <summary>
    /// ResponseStatus has only Ok and Error. EnumMember writes member names rather than numbers, so
    /// Ok goes out as the text Ok, and a name the service sends that is not listed here makes
    /// deserialization fail.
    /// </summary>
    [DataContract(Name = "ResponseStatus", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
    public enum ResponseStatus
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        Error = 1,
    }
}
