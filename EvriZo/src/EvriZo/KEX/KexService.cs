/*
 * Runs one KEX operation per ExecuteMethod call. The request XML is deserialized with
 * XmlSerializer, then a SOAP proxy is set up from the request's URL and proxy fields. The
 * operation chosen by NazwaMetody is called with WsKey and its arguments, and the ClientResponse
 * is serialized back to XML. ExecuteMethod sets only the response member of the chosen operation.
 * Errors from the SOAP call itself, such as SoapException or WebException, are not wrapped and
 * reach the caller as thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using EvriZo.KEXWs;

namespace EvriZo.KEX
{
    /// <summary>
    /// Handles one call to the KEX courier service per ExecuteMethod: the caller's XML becomes a
    /// ClientRequest, NazwaMetody picks the operation, and the ClientResponse is returned as XML.
    /// Deserialization failure surfaces as error 100 and an unknown NazwaMetody as error 101.
    /// </summary>
    public class KexService
    {
        /// <summary>
        /// {0} receives the deserializer's message and {1} the inner exception's message, which is
        /// empty when there is none.
        /// </summary>
        public const string ERR_DESERIALIZE_OBJECT = "Deserializacja dokumentu XML do obiektu nie powiodła się.\r\n{0}\r\n{1}.";
        public const int ERR_NR_DESERIALIZE_OBJECT_CLIENT_EXEC = 100;
        public const string ERR_NIEOCZEKIWANA_NAZWA_METODY = "Nieoczekiwana nazwa metody WSKex";
        public const int ERR_NR_NIEOCZEKIWANA_NAZWA_METODY = 101;

        /// <summary>
        /// WebProxy with a null address bypasses itself, so an empty ProxyAdress sends calls
        /// directly. The credentials are attached either way.
        /// </summary>
        internal KEXWebService UtworzWebService(ClientRequest req)
        {
            KEXWebService ws = new KEXWebService();
            ws.Url = req.ServiceUrl;
            WebProxy proxy = new WebProxy(string.IsNullOrEmpty(req.ProxyAdress) ? null : req.ProxyAdress);
            proxy.Credentials = new NetworkCredential(req.ProxyUser, req.ProxyPassword);
            ws.Proxy = proxy;
            return ws;
        }

        public string ExecuteMethod(string xmlClientRequest)
        {
            ClientRequest req;
            try
            {
                req = (ClientRequest)KexProcedury.XMLDoObiektu(xmlClientRequest, typeof(ClientRequest));
            }
            catch (Exception ex)
            {
                throw new KexSvcWrapperException(string.Format(ERR_DESERIALIZE_OBJECT, ex.Message, KexProcedury.IsNullInnerExceptMsg(ex.InnerException)), ERR_NR_DESERIALIZE_OBJECT_CLIENT_EXEC, ex);
            }

            ClientResponse resp = new ClientResponse();
            // A missing number list becomes an empty array, so operations that take numbers are
            // sent an empty array instead of null.
            string[] numery = req.NumeryPrzesylek == null ? new string[0] : req.NumeryPrzesylek.ToArray();
            // using disposes the proxy on every path, including the error 101 throw. For an
            // unknown method name nothing is sent to the service.
            using (KEXWebService ws = UtworzWebService(req))
            {
                // Names are matched case-sensitively, so a null or differently cased NazwaMetody
                // falls through to default and error 101.
                switch (req.NazwaMetody)
                {
                    case "SayHello":
                        resp.SayHelloResponse = new ClientResponse.SayHello { NumeryPrzesylek = ws.SayHello(req.WsKey, numery).ToList() };
                        break;
                    case "AnulujPrzesylki":
                        resp.AnulujPrzesylkiResponse = ws.AnulujPrzesylki(req.WsKey, numery);
                        break;
                    case "PobierzStatusy":
                        resp.PobierzStatusyResponse = ws.PobierzStatusy(req.WsKey, numery);
                        break;
                    case "PobierzSalonikiPoKodzie":
                        resp.PobierzSalonikiPoKodzieResponse = ws.PobierzSalonikiPoKodzie(req.WsKey, req.KodPocztowy);
                        break;
                    case "DodajPrzesylki":
                        resp.DodajPrzesylkiResponse = ws.DodajPrzesylki(req.WsKey, req.Przesylki);
                        break;
                    case "EdytujPrzesylki":
                        resp.EdytujPrzesylkiResponse = ws.EdytujPrzesylki(req.WsKey, req.Przesylki);
                        break;
                    case "PobierzListeIndentyfikatorowPrzesylek":
                        // The creation date and XML identifier are passed on as the strings the
                        // caller supplied, unparsed.
                        resp.PobierzListeIndentyfikatorowPrzesylekResponse = ws.PobierzListeIndentyfikatorowPrzesylek(req.WsKey, req.DataUtworzenia, req.IdentyfikatorXmlPrzesylki);
                        break;
                    case "PobierzWydrukiEtykiet":
                        resp.PobierzWydrukiEtykietResponse = ws.PobierzWydrukiEtykiet(req.WsKey, numery).ToList();
                        break;
                    case "PobierzWydrukiListowPrzewozowych":
                        resp.PobierzWydrukiListowPrzewozowychResponse = ws.PobierzWydrukiListowPrzewozowych(req.WsKey, numery).ToList();
                        break;
                    default:
                        throw new KexSvcWrapperException(ERR_NIEOCZEKIWANA_NAZWA_METODY, ERR_NR_NIEOCZEKIWANA_NAZWA_METODY);
                }
            }
            // The response is serialized by GeisService's helper, so KEX and GService answers
            // share that XML output routine.
            return EvriZo.GService.GeisService.ObiektDoXml2(typeof(ClientResponse), resp, true);
        }
    }
}
