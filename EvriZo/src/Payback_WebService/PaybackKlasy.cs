using System;

namespace Payback_Klasy.Klasy
{
    /// <summary>
    /// The caller's XML request to Payback_WykonajMetode. Information.Metoda picks the operation.
    /// Voucher is created here so the redemption path can set its ID on a request without one.
    /// </summary>
    [Serializable]
    public class PaybackWebServiceRequest
    {
        public Information Information { get; set; }
        public Config Config { get; set; }
        public Customer Customer { get; set; }
        public Voucher Voucher { get; set; }

        public PaybackWebServiceRequest()
        {
            Voucher = new Voucher();
        }
    }

    /// <summary>
    /// The XML answer of Payback_WykonajMetode; the handlers assign into Information, Points and
    /// Voucher, so they are created here.
    /// </summary>
    [Serializable]
    public class PaybackWebServiceResponse
    {
        public Information Information { get; set; }
        public Customer Customer { get; set; }
        public Points Points { get; set; }
        public Voucher Voucher { get; set; }

        public PaybackWebServiceResponse()
        {
            Information = new Information();
            Points = new Points();
            Voucher = new Voucher();
        }
    }

    /// <summary>
    /// Metoda, Points and ReverseData come in with the request; VoucherRedemValidated ("T"/"N")
    /// goes out with the redemption answer.
    /// </summary>
    [Serializable]
    public class Information
    {
        public string Metoda { get; set; }
        public int Points { get; set; }
        public string ReverseData { get; set; }
        public string VoucherRedemValidated { get; set; }
    }

    [Serializable]
    public class Config
    {
        public Webservice Webservice { get; set; }
        public Proxy Proxy { get; set; }
        public Partner Partner { get; set; }
    }

    [Serializable]
    public class Webservice
    {
        public string Adres { get; set; }
    }

    [Serializable]
    public class Proxy
    {
        public string Adres { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
    }

    [Serializable]
    public class Partner
    {
        public string Branch { get; set; }
        public string BusinessUnitCode { get; set; }
        public string PartnerCode { get; set; }
        public string TerminalKey { get; set; }
    }

    [Serializable]
    public class Customer
    {
        public string CardNumber { get; set; }
        public string DateOfBirth { get; set; }
        public string ZIPCode { get; set; }
    }

    [Serializable]
    public class Points
    {
        public int Available { get; set; }
        public int Total { get; set; }
    }

    [Serializable]
    public class Voucher
    {
        public string ID { get; set; }
        public int Points { get; set; }
        public string Status { get; set; }
    }
}
