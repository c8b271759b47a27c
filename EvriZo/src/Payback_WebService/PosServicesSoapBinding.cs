/*
 * Typed SOAP client for the loyalty service's POS operations. Each public method passes its
 * request object to the inherited Invoke under the operation's name. XmlSerializer writes that
 * object as the body element named by the parameter's XmlElement, and reads the reply element
 * named by the return's XmlElement back into the typed result. The classes after the binding are
 * those bodies, all bound to the NS namespace, and every request class carries a partner. Property
 * names are used as element names as written, so renaming one changes the XML exchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EvriZo.PaybackWS
{
    /// <summary>
    /// SOAP 1.1 (document/literal) proxy of the loyalty service's POS interface, with the five
    /// operations PaybackWebService calls. Url and Proxy are set by the caller.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PosServicesSoapBinding", Namespace = PosServicesSoapBinding.NS)]
    public class PosServicesSoapBinding : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used by the binding attribute and by every XmlType and XmlElement here, so changing it
        /// moves all request and reply elements to another namespace at once.
        /// </summary>
        public const string NS = "urn:payback-pos-services";

        /// <summary>
        /// The empty action string sends an empty SOAPAction header, and the Bare style makes the
        /// request object itself the body element instead of a wrapper named after the method.
        /// Invoke returns the reply parts as an array whose first item is the result; a SOAP fault
        /// comes out as a SoapException rather than as a return value.
        /// </summary>
        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("balance", Namespace = NS)]
        public balance getBalance([XmlElement("balanceRequest", Namespace = NS)] balanceRequest balanceRequest)
        {
            return (balance)Invoke("getBalance", new object[] { balanceRequest })[0];
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("createVoucherResponse", Namespace = NS)]
        public createVoucherResponse createVoucher([XmlElement("createVoucherRequest", Namespace = NS)] createVoucherRequest createVoucherRequest)
        {
            return (createVoucherResponse)Invoke("createVoucher", new object[] { createVoucherRequest })[0];
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("useVoucherResponse", Namespace = NS)]
        public useVoucherResponse useVoucher([XmlElement("useVoucherRequest", Namespace = NS)] useVoucherRequest useVoucherRequest)
        {
            return (useVoucherResponse)Invoke("useVoucher", new object[] { useVoucherRequest })[0];
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("checkVoucherResponse", Namespace = NS)]
        public checkVoucherResponse checkVoucher([XmlElement("checkVoucherRequest", Namespace = NS)] checkVoucherRequest checkVoucherRequest)
        {
            return (checkVoucherResponse)Invoke("checkVoucher", new object[] { checkVoucherRequest })[0];
        }

        /// <summary>
        /// This operation replies with a balance element, read into the same type that getBalance
        /// returns.
        /// </summary>
        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("balance", Namespace = NS)]
        public balance reverseVoucherRedemption([XmlElement("reverseVoucherRedemptionRequest", Namespace = NS)] reverseVoucherRedemptionRequest reverseVoucherRedemptionRequest)
        {
            return (balance)Invoke("reverseVoucherRedemption", new object[] { reverseVoucherRedemptionRequest })[0];
        }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class partner
    {
        public string branch { get; set; }
        public string businessUnitCode { get; set; }
        public string partnerCode { get; set; }
        public string terminalKey { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class customer
    {
        public string cardNumber { get; set; }
        /// <summary>
        /// dateOfBirth is written only when dateOfBirthSpecified is true, because XmlSerializer
        /// pairs a property named XSpecified with property X; XmlIgnore keeps the flag itself out
        /// of the XML. Left false, the element is omitted rather than sent as the default
        /// 0001-01-01 date.
        /// </summary>
        public DateTime dateOfBirth { get; set; }
        [XmlIgnore]
        public bool dateOfBirthSpecified { get; set; }
        public string zip { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class balanceRequest
    {
        public string cardNumber { get; set; }
        public partner partner { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class balance
    {
        /// <summary>
        /// Both counts deserialize to 0 when the reply leaves their element out.
        /// </summary>
        public int available { get; set; }
        public int total { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class createVoucherRequest
    {
        public partner partner { get; set; }
        public customer customer { get; set; }
        public int valueInPoints { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class createVoucherResponse
    {
        public string voucherId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class useVoucherRequest
    {
        public string voucherId { get; set; }
        public partner partner { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class useVoucherResponse
    {
        public string voucherId { get; set; }
        public int valueInPoints { get; set; }
        public bool validated { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class checkVoucherRequest
    {
        public partner partner { get; set; }
        public string voucherId { get; set; }
    }

    /// <summary>
    /// XmlSerializer maps these members to and from their names as text, so a reply carrying any
    /// other status string fails deserialization.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public enum voucherStatus
    {
        CREATED,
        USED,
        REVERSED,
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class checkVoucherResponse
    {
        public string voucherId { get; set; }
        public int valueInPoints { get; set; }
        public voucherStatus status { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = PosServicesSoapBinding.NS)]
    public class reverseVoucherRedemptionRequest
    {
        public partner partner { get; set; }
        public int valueInPoints { get; set; }
        public string cardNumber { get; set; }
        /// <summary>
        /// Serialized as an xs:dateTime value; the DateTime's Kind decides whether an offset or Z
        /// is written.
        /// </summary>
        public DateTime reverseDate { get; set; }
        public int channel { get; set; }
        public string originReceipt { get; set; }
        public string receipt { get; set; }
    }
}
