/*
 * Plain classes that mirror JSON bodies one to one, with no logic. Property names match the JSON
 * keys exactly, including lower case and underscores, so a JSON serializer can map them by name
 * without attributes. Non-nullable int and bool members hold 0 or false when unset, and keep those
 * defaults when a reply lacks the key.
 */
using System;
using System.Collections.Generic;

namespace EvriZo.PocztaWewnetrzna.StrukturyDanych
{
    // JSON bodies of the internal parcel-exchange REST service (member names are the JSON names).

    public class RequestToken
    {
        public string username { get; set; }
        public string password { get; set; }
        public string grant_type { get; set; }
    }

    /// <summary>
    /// ResponseToken only groups two nested classes. A reply is read as ResponseToken.Root, whose
    /// Result member holds access_token.
    /// </summary>
    public class ResponseToken
    {
        public class Result
        {
            public string access_token { get; set; }
        }

        public class Root
        {
            public Result Result { get; set; }
        }
    }

    /// <summary>
    /// isDamaged and status are value types, so a status update that leaves them unset carries
    /// false and 0.
    /// </summary>
    public class RequestPrzesylkaUstawStatus
    {
        public string csk { get; set; }
        public string code { get; set; }
        public bool isDamaged { get; set; }
        public int status { get; set; }
    }

    public class NowaPrzesylkaRequest
    {
        public string idExternal { get; set; }
        public string cskShipper { get; set; }
        public string cskRecipient { get; set; }
        public string shippingTypeSymbol { get; set; }
        public string content { get; set; }
        public string remarks { get; set; }
        public string reusableContainerCode { get; set; }
        public string sealPrimary { get; set; }
        public string sealSecondary { get; set; }
        /// <summary>
        /// generateLabelForShipping defaults to false, so the flag is sent as false unless the
        /// caller sets it.
        /// </summary>
        public bool generateLabelForShipping { get; set; }
    }

    /// <summary>One shipment of the list GetShippingNotification returns.</summary>
    public class PrzesylkaInfo
    {
        public string code { get; set; }
        public string idExternal { get; set; }
        public string cskShipper { get; set; }
        public string cskRecipient { get; set; }
        public string shippingTypeSymbol { get; set; }
        public string content { get; set; }
        public int status { get; set; }
        public bool isDamaged { get; set; }
    }

    /// <summary>
    /// ListaPrzesylek is null, not an empty list, when the JSON has no such key.
    /// </summary>
    public class PRZESYLKI_LISTA
    {
        public List<PrzesylkaInfo> ListaPrzesylek { get; set; }
    }

    /// <summary>The details GetShippingDetails returns for one shipment code.</summary>
    public class ResponsePrzesylkaPobierzInfo
    {
        public string code { get; set; }
        public string idExternal { get; set; }
        public string cskShipper { get; set; }
        public string cskRecipient { get; set; }
        public string shippingTypeSymbol { get; set; }
        public string content { get; set; }
        public string remarks { get; set; }
        public string reusableContainerCode { get; set; }
        public string sealPrimary { get; set; }
        public string sealSecondary { get; set; }
        public int status { get; set; }
        public bool isDamaged { get; set; }
    }

    /// <summary>The answer of AddNewShipment: the code given to the new shipment.</summary>
    public class NowaPrzesylkaResponse
    {
        public string code { get; set; }
        public string idExternal { get; set; }
        public int status { get; set; }
    }
}
