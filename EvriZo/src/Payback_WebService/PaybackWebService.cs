/*
 * Bridges an XML-in, XML-out calling convention to the Payback POS SOAP service.
 * PaybackWykonajMetode reads Information.Metoda from the request XML and dispatches to one of four
 * handlers. Each handler deserializes the same XML again, builds a PosServicesSoapBinding from the
 * endpoint and proxy settings carried in the request's Config, calls one or two SOAP operations,
 * and serializes a PaybackWebServiceResponse into xmlout. The redemption and reversal handlers
 * then re-serialize their request with another method code and pass it back through the dispatcher
 * to add balance or voucher status to their answer. Results are 0 or -1, with any error text in
 * err.
 */
using EvriZo.PaybackWS;
using Payback_Klasy.Klasy;
using Payback_Procedury;
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Payback_WebService
{
    /// <summary>
    /// Declares no fields. The only shared state it touches is the process-wide certificate
    /// validation callback set in UtworzWebService.
    /// </summary>
    public static class PaybackWebService
    {
        /// <summary>
        /// Creates a new SOAP client on each call from the settings passed in, so each request can
        /// target its own endpoint and proxy.
        /// </summary>
        public static PosServicesSoapBinding UtworzWebService(string url, string proxy_adres, string proxy_user, string proxy_pass)
        {
            // An empty proxy address yields a WebProxy with no address, which sends requests
            // directly. The credentials are attached either way.
            WebProxy proxy = new WebProxy(string.IsNullOrEmpty(proxy_adres) ? null : proxy_adres)
            {
                Credentials = new NetworkCredential(proxy_user, proxy_pass)
            };

            // ServerCertificateValidationCallback is static, so this assignment applies to every
            // HTTPS connection in the process. It is set again each time a client is created.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidacjaCertyfikatu);


            PosServicesSoapBinding retval = new PosServicesSoapBinding();
            retval.Url = url;
            retval.Proxy = proxy;

            return retval;
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS checks reported no policy errors, such as
        /// a name mismatch or an untrusted chain.
        /// </summary>
        private static bool ValidacjaCertyfikatu(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Entry point for all four operations: the method code selects a handler, which receives
        /// the unparsed xmlin rather than the object parsed here.
        /// </summary>
        public static int PaybackWykonajMetode(string xmlin, out string xmlout, out string err)
        {
            xmlout = string.Empty;
            err = string.Empty;

            int retval;

            PaybackWebServiceRequest webservice_request_struct = new PaybackWebServiceRequest();

            // Parsing happens before the try block, so malformed XML or a failed cast throws to
            // the caller instead of returning -1.
            webservice_request_struct = (PaybackWebServiceRequest)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceRequest), xmlin);

            try
            {
                // A null Metoda falls through to default. A null Information throws and is caught
                // below.
                switch (webservice_request_struct.Information.Metoda)
                {
                    case "PB_GET_BALANCE":
                        retval = PobierzIloscPunktow(xmlin, out xmlout, out err);
                        break;
                    case "PB_CHECK_VOUCHER":
                        retval = SprawdzVoucher(xmlin, out xmlout, out err);
                        break;
                    case "PB_POINTS_REDEMPTION":
                        retval = OdejmijPunktyZKonta(xmlin, out xmlout, out err);
                        break;
                    case "PB_POINTS_REDEMPTION_REV":
                        retval = DodajPunktyNaKonto(xmlin, out xmlout, out err);
                        break;
                    // Unknown method codes return -1 with err left empty.
                    default:
                        retval = -1;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Appends the exception text after any err already set, separated by CRLF,
                // followed by the message of one inner exception if there is one.
                retval = -1;

                if (err != string.Empty)
                    err = err + "\r\n" + ex.Message;
                else
                    err = ex.Message;

                if (ex.InnerException != null)
                    err = err + "\r\n" + ex.InnerException.Message;
            }

            return retval;
        }

        /// <summary>
        /// Handles PB_GET_BALANCE. It asks getBalance for the card's points and returns them,
        /// echoing the request's method code and customer data.
        /// </summary>
        private static int PobierzIloscPunktow(string xmlin, out string xmlout, out string err)
        {
            int retval;

            try
            {
                // Outputs are set at the start of the try, before anything that can throw, so the
                // catch blocks can overwrite them.
                err = string.Empty;
                xmlout = string.Empty;

                Payback_Klasy.Klasy.PaybackWebServiceRequest webservice_request_struct = new Payback_Klasy.Klasy.PaybackWebServiceRequest();

                webservice_request_struct = (Payback_Klasy.Klasy.PaybackWebServiceRequest)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceRequest), xmlin);

                PosServicesSoapBinding posService = UtworzWebService(
                    webservice_request_struct.Config.Webservice.Adres,
                    webservice_request_struct.Config.Proxy.Adres,
                    webservice_request_struct.Config.Proxy.User,
                    webservice_request_struct.Config.Proxy.Pass);

                // The partner block identifies the terminal to the service. The same four
                // Config.Partner values are copied into every SOAP request built in this class.
                balanceRequest balanceRequest = new balanceRequest();

                balanceRequest.cardNumber = webservice_request_struct.Customer.CardNumber;
                balanceRequest.partner = new partner();

                balanceRequest.partner.branch = webservice_request_struct.Config.Partner.Branch;
                balanceRequest.partner.businessUnitCode = webservice_request_struct.Config.Partner.BusinessUnitCode;
                balanceRequest.partner.partnerCode = webservice_request_struct.Config.Partner.PartnerCode;
                balanceRequest.partner.terminalKey = webservice_request_struct.Config.Partner.TerminalKey;

                // getBalance returns available and total points. A SOAP fault from the service
                // lands in the first catch.
                balance balance = posService.getBalance(balanceRequest);

                retval = 0;

                // Customer is copied from the request so the caller gets its own card data back
                // next to the points.
                PaybackWebServiceResponse webservice_response_struct = new PaybackWebServiceResponse();

                webservice_response_struct.Information.Metoda = webservice_request_struct.Information.Metoda;
                webservice_response_struct.Customer = webservice_request_struct.Customer;
                webservice_response_struct.Points.Available = balance.available;
                webservice_response_struct.Points.Total = balance.total;

                xmlout = Procedury.XMLSerializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), webservice_response_struct);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Both catch blocks behave the same way: xmlout is cleared and KomunikatBledu
                // turns the exception into the err text.
                retval = -1;
                xmlout = string.Empty;

                err = Procedury.KomunikatBledu(ex);
            }
            catch (Exception ex)
            {
                retval = -1;
                xmlout = string.Empty;

                err = Procedury.KomunikatBledu(ex);
            }

            return retval;
        }

        /// <summary>
        /// Handles PB_POINTS_REDEMPTION in two SOAP steps. First, createVoucher turns valueInPoints
        /// into a voucher for the identified customer. Then useVoucher redeems that voucher by its
        /// id with the same partner data. Afterwards it runs PB_GET_BALANCE and PB_CHECK_VOUCHER
        /// through the dispatcher. If either follow-up fails, its fields keep their initial values
        /// and the method still returns 0.
        /// </summary>
        private static int OdejmijPunktyZKonta(string xmlin, out string xmlout, out string err)
        {
            xmlout = string.Empty;
            err = string.Empty;

            int retval;

            try
            {
                PaybackWebServiceRequest webservice_request_struct = new PaybackWebServiceRequest();

                webservice_request_struct = (PaybackWebServiceRequest)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceRequest), xmlin);

                PosServicesSoapBinding posService = UtworzWebService(
                    webservice_request_struct.Config.Webservice.Adres,
                    webservice_request_struct.Config.Proxy.Adres,
                    webservice_request_struct.Config.Proxy.User,
                    webservice_request_struct.Config.Proxy.Pass);


                createVoucherRequest createVoucherRequest = new createVoucherRequest();

                createVoucherRequest.partner = new partner();
                createVoucherRequest.customer = new customer();
                // In generated SOAP proxies a value-type field such as dateOfBirth is sent only
                // when its Specified flag is true, so this makes the birth date go out on every
                // request.
                createVoucherRequest.customer.dateOfBirthSpecified = true;
                
                createVoucherRequest.partner.branch = webservice_request_struct.Config.Partner.Branch;
                createVoucherRequest.partner.businessUnitCode = webservice_request_struct.Config.Partner.BusinessUnitCode;
                createVoucherRequest.partner.partnerCode = webservice_request_struct.Config.Partner.PartnerCode;
                createVoucherRequest.valueInPoints = webservice_request_struct.Information.Points;
                createVoucherRequest.partner.terminalKey = webservice_request_struct.Config.Partner.TerminalKey;
                createVoucherRequest.customer.cardNumber = webservice_request_struct.Customer.CardNumber;
                // DateOfBirth is parsed with DateTime.Parse under the current culture. Text it
                // cannot read throws FormatException, and the method returns -1 before any SOAP
                // call.
                createVoucherRequest.customer.dateOfBirth = DateTime.Parse(webservice_request_struct.Customer.DateOfBirth);
                createVoucherRequest.customer.zip = webservice_request_struct.Customer.ZIPCode;

                createVoucherResponse createVoucherResponse = new createVoucherResponse();

                // If createVoucher faults, no useVoucher call is made and the catch returns -1.
                createVoucherResponse = posService.createVoucher(createVoucherRequest);

                useVoucherRequest useVoucherRequest = new useVoucherRequest();

                // The voucher id from the first step ties the two SOAP calls together.
                useVoucherRequest.voucherId = createVoucherResponse.voucherId;
                useVoucherRequest.partner = new partner();
                useVoucherRequest.partner = createVoucherRequest.partner;

                useVoucherResponse useVoucherResponse = new useVoucherResponse();

                useVoucherResponse = posService.useVoucher(useVoucherRequest);

                PaybackWebServiceResponse webservice_response_struct = new PaybackWebServiceResponse();

                webservice_response_struct.Information.Metoda = webservice_request_struct.Information.Metoda;
                webservice_response_struct.Voucher.ID = useVoucherResponse.voucherId;
                webservice_response_struct.Voucher.Points = useVoucherResponse.valueInPoints;
                webservice_response_struct.Customer = webservice_request_struct.Customer;

                // The boolean validated flag is written as "T" or "N".
                if (useVoucherResponse.validated == true)
                    webservice_response_struct.Information.VoucherRedemValidated = "T";
                else
                    webservice_response_struct.Information.VoucherRedemValidated = "N";




                // The request is re-serialized with Metoda set to PB_GET_BALANCE and run through
                // the dispatcher, which parses it anew and builds its own SOAP client.
                PaybackWebServiceRequest webserviceVoucherStatus = webservice_request_struct;

                webserviceVoucherStatus.Information.Metoda = "PB_GET_BALANCE";

                string out_balance_voucher = string.Empty;
                string err_balance_voucher = string.Empty;

                // The error text of this follow-up call is collected but not passed on to err.
                int ret = PaybackWykonajMetode(Procedury.XMLSerializacja(typeof(PaybackWebServiceRequest), webserviceVoucherStatus),out out_balance_voucher,out err_balance_voucher);

                PaybackWebServiceResponse balanceResponse;

                // The Points block is replaced by the fetched balance only when the balance call
                // succeeded.
                if (ret == 0)
                {
                    balanceResponse = (PaybackWebServiceResponse)Payback_Procedury.Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), out_balance_voucher);

                    webservice_response_struct.Points = balanceResponse.Points;
                }

                // A second follow-up uses PB_CHECK_VOUCHER with the voucher id returned by
                // useVoucher, so the answer can carry the voucher's status after redemption.
                PaybackWebServiceRequest webserviceVoucherBalance = webservice_request_struct;

                webserviceVoucherBalance.Information.Metoda = "PB_CHECK_VOUCHER";
                webserviceVoucherBalance.Voucher.ID = webservice_response_struct.Voucher.ID;

                string out_check_voucher = string.Empty;
                string err_check_voucher = string.Empty;

                int ret_check_voucher = PaybackWykonajMetode(Procedury.XMLSerializacja(typeof(PaybackWebServiceRequest), webserviceVoucherBalance), out out_check_voucher, out err_check_voucher);

                if (ret_check_voucher == 0)
                {
                    PaybackWebServiceResponse voucher_response = (PaybackWebServiceResponse)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), out_check_voucher);

                    // The check result overwrites the id and points taken from useVoucherResponse
                    // and adds the status.
                    webservice_response_struct.Voucher.ID = voucher_response.Voucher.ID;
                    webservice_response_struct.Voucher.Points = voucher_response.Voucher.Points;
                    webservice_response_struct.Voucher.Status = voucher_response.Voucher.Status;
                }

                xmlout = Procedury.XMLSerializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), webservice_response_struct);

                retval = 0;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // On failure xmlout stays empty, because it is only assigned at the very end of
                // the try.
                err = Procedury.KomunikatBledu(ex);

                retval = -1;
            }
            catch (Exception ex)
            {
                err = Procedury.KomunikatBledu(ex);

                retval = -1;
            }

            return retval;
        }

        /// <summary>
        /// Handles PB_POINTS_REDEMPTION_REV. It calls reverseVoucherRedemption for the card and
        /// point value, with originReceipt pointing at the voucher id in the request, and returns
        /// the resulting balance. It then checks that voucher through the dispatcher, as the
        /// redemption handler does.
        /// </summary>
        private static int DodajPunktyNaKonto(string xmlin, out string xmlout, out string err)
        {
            int retval;

            try
            {
                err = string.Empty;
                xmlout = string.Empty;

                PaybackWebServiceRequest webservice_request_struct = new PaybackWebServiceRequest();

                webservice_request_struct = (PaybackWebServiceRequest)Procedury.XMLDeserializacja(typeof(PaybackWebServiceRequest), xmlin);

                PosServicesSoapBinding posService = UtworzWebService(
                    webservice_request_struct.Config.Webservice.Adres,
                    webservice_request_struct.Config.Proxy.Adres,
                    webservice_request_struct.Config.Proxy.User,
                    webservice_request_struct.Config.Proxy.Pass);


                reverseVoucherRedemptionRequest reverseVoucherRedemptionRequest = new reverseVoucherRedemptionRequest();
                reverseVoucherRedemptionRequest.partner = new partner();

                reverseVoucherRedemptionRequest.partner.branch = webservice_request_struct.Config.Partner.Branch;
                reverseVoucherRedemptionRequest.partner.businessUnitCode = webservice_request_struct.Config.Partner.BusinessUnitCode;
                reverseVoucherRedemptionRequest.partner.partnerCode = webservice_request_struct.Config.Partner.PartnerCode;
                reverseVoucherRedemptionRequest.partner.terminalKey = webservice_request_struct.Config.Partner.TerminalKey;
                reverseVoucherRedemptionRequest.valueInPoints = webservice_request_struct.Information.Points;
                reverseVoucherRedemptionRequest.cardNumber = webservice_request_struct.Customer.CardNumber;
                // ReverseData is parsed with DateTime.Parse, so unreadable text fails the whole
                // call with -1 before the SOAP request is sent.
                reverseVoucherRedemptionRequest.reverseDate = System.DateTime.Parse(webservice_request_struct.Information.ReverseData);
                reverseVoucherRedemptionRequest.channel = 8;
                // The request's voucher id becomes the receipt being reversed. The new receipt is
                // the value returned by Procedury.GUID30ToStr.
                reverseVoucherRedemptionRequest.originReceipt = webservice_request_struct.Voucher.ID;
                reverseVoucherRedemptionRequest.receipt = Procedury.GUID30ToStr();

                // The returned balance fills Points directly, so no separate PB_GET_BALANCE call
                // is made here.
                balance balance = posService.reverseVoucherRedemption(reverseVoucherRedemptionRequest);

                PaybackWebServiceResponse webservice_response_struct = new PaybackWebServiceResponse();

                webservice_response_struct.Information.Metoda = webservice_request_struct.Information.Metoda;
                webservice_response_struct.Customer = webservice_request_struct.Customer;
                webservice_response_struct.Points.Available = balance.available;
                webservice_response_struct.Points.Total = balance.total;

                // PB_CHECK_VOUCHER runs on the voucher id the request already carries. If the
                // check fails, the voucher fields keep their initial values and 0 is still
                // returned.
                PaybackWebServiceRequest webserviceVoucherBalance = webservice_request_struct;

                webserviceVoucherBalance.Information.Metoda = "PB_CHECK_VOUCHER";
                webserviceVoucherBalance.Voucher.ID = webservice_request_struct.Voucher.ID;

                string out_check_voucher = string.Empty;
                string err_check_voucher = string.Empty;

                int ret_check_voucher = PaybackWykonajMetode(Procedury.XMLSerializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceRequest), webserviceVoucherBalance), out out_check_voucher, out err_check_voucher);

                if (ret_check_voucher == 0)
                {
                    PaybackWebServiceResponse voucher_response = (PaybackWebServiceResponse)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), out_check_voucher);

                    webservice_response_struct.Voucher.ID = voucher_response.Voucher.ID;
                    webservice_response_struct.Voucher.Points = voucher_response.Voucher.Points;
                    webservice_response_struct.Voucher.Status = voucher_response.Voucher.Status;
                }

                xmlout = Procedury.XMLSerializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), webservice_response_struct);

                retval = 0;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                retval = -1;
                xmlout = string.Empty;

                err = Procedury.KomunikatBledu(ex);
            }
            catch (Exception ex)
            {
                retval = -1;
                xmlout = string.Empty;

                err = Procedury.KomunikatBledu(ex);
            }

            return retval;
        }

        /// <summary>
        /// Handles PB_CHECK_VOUCHER. It sends the voucher id with the partner data to checkVoucher
        /// and returns the id, point value and status.
        /// </summary>
        private static int SprawdzVoucher(string xmlin, out string xmlout, out string err)
        {
            xmlout = string.Empty;
            err = string.Empty;

            int retval;

            try
            {
                PaybackWebServiceRequest webservice_request_struct = new PaybackWebServiceRequest();

                webservice_request_struct = (PaybackWebServiceRequest)Procedury.XMLDeserializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceRequest), xmlin);

                PosServicesSoapBinding posService = UtworzWebService(
                    webservice_request_struct.Config.Webservice.Adres,
                    webservice_request_struct.Config.Proxy.Adres,
                    webservice_request_struct.Config.Proxy.User,
                    webservice_request_struct.Config.Proxy.Pass);



                checkVoucherRequest checkVoucherRequest = new checkVoucherRequest();

                checkVoucherRequest.partner = new partner();

                checkVoucherRequest.partner.branch = webservice_request_struct.Config.Partner.Branch;
                checkVoucherRequest.partner.businessUnitCode = webservice_request_struct.Config.Partner.BusinessUnitCode;
                checkVoucherRequest.partner.partnerCode = webservice_request_struct.Config.Partner.PartnerCode;
                checkVoucherRequest.partner.terminalKey = webservice_request_struct.Config.Partner.TerminalKey;
                checkVoucherRequest.voucherId = webservice_request_struct.Voucher.ID;

                checkVoucherResponse checkVoucherResponse = new checkVoucherResponse();

                checkVoucherResponse = posService.checkVoucher(checkVoucherRequest);

                // Only the Voucher block is filled. Information.Metoda and Customer are not copied
                // into this response, unlike in the other handlers.
                PaybackWebServiceResponse webservice_response_struct = new PaybackWebServiceResponse();

                webservice_response_struct.Voucher.ID = checkVoucherResponse.voucherId;
                webservice_response_struct.Voucher.Points = checkVoucherResponse.valueInPoints;
                // The status returned by the service is stored as its ToString text.
                webservice_response_struct.Voucher.Status = checkVoucherResponse.status.ToString();

                xmlout = Procedury.XMLSerializacja(typeof(Payback_Klasy.Klasy.PaybackWebServiceResponse), webservice_response_struct);

                retval = 0;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // On failure xmlout is reset to empty, and err holds the text produced by
                // KomunikatBledu.
                retval = -1;
                xmlout = String.Empty;

                err = Procedury.KomunikatBledu(ex);
            }
            catch (Exception ex)
            {
                retval = -1;
                xmlout = String.Empty;

                err = Procedury.KomunikatBledu(ex);
            }

            return retval;
        }
    }
}
