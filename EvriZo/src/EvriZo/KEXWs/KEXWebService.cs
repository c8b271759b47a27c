/*
 * SOAP client proxy for the KEX service on SoapHttpClientProtocol, plus the XmlSerializer classes
 * its messages carry. Each method passes its arguments to Invoke under the operation name. The
 * attributes make the SOAPAction NS plus that name, and wrap the arguments in an element of that
 * name with one child per parameter. Invoke returns the reply's values as an object array whose
 * first entry is the return value, which each method casts to its declared type. Url must be set
 * before a call; KexService sets it together with the proxy.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EvriZo.KEXWs
{
    /// <summary>
    /// SOAP 1.1 (document/literal) proxy of the KEX courier service with the nine operations that
    /// KEX/ClientResponse names. Every operation takes the client's WsKey first.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "KEXWebServiceSoap", Namespace = KEXWebService.NS)]
    public class KEXWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// NS is the binding namespace, the namespace of request and response elements, and the
        /// SOAPAction prefix, so SayHello is sent with NS followed by /SayHello as its action.
        /// </summary>
        public const string NS = "urn:kex-ws";

        /// <summary>
        /// With the wrapped literal style, the names wsKey and numeryPrzesylek appear on the wire,
        /// so renaming a parameter changes the message the service receives.
        /// </summary>
        [SoapDocumentMethod(NS + "/SayHello", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] SayHello(string wsKey, string[] numeryPrzesylek)
        {
            // A SOAP fault makes Invoke throw SoapException, which KexProcedury.ParseSoapException
            // can turn into text.
            return (string[])Invoke("SayHello", new object[] { wsKey, numeryPrzesylek })[0];
        }

        [SoapDocumentMethod(NS + "/AnulujPrzesylki", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] AnulujPrzesylki(string wsKey, string[] numeryPrzesylek)
        {
            return (string[])Invoke("AnulujPrzesylki", new object[] { wsKey, numeryPrzesylek })[0];
        }

        [SoapDocumentMethod(NS + "/PobierzStatusy", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StatusPrzesylki[] PobierzStatusy(string wsKey, string[] numeryPrzesylek)
        {
            return (StatusPrzesylki[])Invoke("PobierzStatusy", new object[] { wsKey, numeryPrzesylek })[0];
        }

        [SoapDocumentMethod(NS + "/PobierzSalonikiPoKodzie", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Salonik[] PobierzSalonikiPoKodzie(string wsKey, string kodPocztowy)
        {
            return (Salonik[])Invoke("PobierzSalonikiPoKodzie", new object[] { wsKey, kodPocztowy })[0];
        }

        [SoapDocumentMethod(NS + "/DodajPrzesylki", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PrzesylkaIdentyfikator[] DodajPrzesylki(string wsKey, Przesylka[] przesylki)
        {
            return (PrzesylkaIdentyfikator[])Invoke("DodajPrzesylki", new object[] { wsKey, przesylki })[0];
        }

        [SoapDocumentMethod(NS + "/EdytujPrzesylki", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PrzesylkaIdentyfikator[] EdytujPrzesylki(string wsKey, Przesylka[] przesylki)
        {
            return (PrzesylkaIdentyfikator[])Invoke("EdytujPrzesylki", new object[] { wsKey, przesylki })[0];
        }

        /// <summary>
        /// dataUtworzenia is a string, so the date goes out in whatever format the caller wrote it;
        /// nothing here checks or converts it.
        /// </summary>
        [SoapDocumentMethod(NS + "/PobierzListeIndentyfikatorowPrzesylek", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PrzesylkaIdentyfikator[] PobierzListeIndentyfikatorowPrzesylek(string wsKey, string dataUtworzenia, string identyfikatorXmlPrzesylki)
        {
            return (PrzesylkaIdentyfikator[])Invoke("PobierzListeIndentyfikatorowPrzesylek", new object[] { wsKey, dataUtworzenia, identyfikatorXmlPrzesylki })[0];
        }

        [SoapDocumentMethod(NS + "/PobierzWydrukiEtykiet", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] PobierzWydrukiEtykiet(string wsKey, string[] numeryPrzesylek)
        {
            return (string[])Invoke("PobierzWydrukiEtykiet", new object[] { wsKey, numeryPrzesylek })[0];
        }

        [SoapDocumentMethod(NS + "/PobierzWydrukiListowPrzewozowych", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] PobierzWydrukiListowPrzewozowych(string wsKey, string[] numeryPrzesylek)
        {
            return (string[])Invoke("PobierzWydrukiListowPrzewozowych", new object[] { wsKey, numeryPrzesylek })[0];
        }
    }

    /// <summary>One shipment as the caller's XML hands it to DodajPrzesylki / EdytujPrzesylki.</summary>
    [Serializable]
    public class Przesylka
    {
        /// <summary>
        /// XmlSerializer writes these properties as elements in declaration order. Waga is a
        /// non-nullable decimal and is always written, as 0 when unset.
        /// </summary>
        public string NumerPrzesylki { get; set; }
        public string IdentyfikatorXml { get; set; }
        public string Odbiorca { get; set; }
        public string Adres { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
        public string KodSaloniku { get; set; }
        public decimal Waga { get; set; }
        public string Uwagi { get; set; }
    }

    /// <summary>
    /// The result row of DodajPrzesylki, EdytujPrzesylki and PobierzListeIndentyfikatorowPrzesylek,
    /// pairing NumerPrzesylki with IdentyfikatorXml.
    /// </summary>
    [Serializable]
    public class PrzesylkaIdentyfikator
    {
        public string NumerPrzesylki { get; set; }
        public string IdentyfikatorXml { get; set; }
    }

    /// <summary>
    /// PobierzStatusy returns these rows. Status and DataStatusu stay strings exactly as the
    /// service sent them, with no date parsing here.
    /// </summary>
    [Serializable]
    public class StatusPrzesylki
    {
        public string NumerPrzesylki { get; set; }
        public string Status { get; set; }
        public string DataStatusu { get; set; }
    }

    /// <summary>A pick-up point (salonik) of the courier.</summary>
    [Serializable]
    public class Salonik
    {
        /// <summary>
        /// PobierzSalonikiPoKodzie returns these for the postal code given, and every member is a
        /// string.
        /// </summary>
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Adres { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
    }
}
