/*
 * Runs one call against the shipping web service for a caller that sends and receives XML strings.
 * ExecuteMethod deserializes the request into GeisClientRequest2 and builds a fresh WCF client
 * through SetGServiceClient. It then dispatches on IdMetody to one operation method and serializes
 * the filled GeisClientResponse2 back to XML. The operation methods share the client stored in
 * GeisServiceInterface and write their results into the response passed by ref. When the service
 * reports failure, they throw a GSvcWrapperException carrying a numbered message. A proxy
 * authentication failure is rethrown as a WebException with status RequestProhibitedByProxy.
 */
using System;
using System.Text;
using EvriZo.GeisServiceReference;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using EvriZo.KEX;
using EvriZo.KEXWs;
using System.IO;
using System.Net;


namespace EvriZo.GService
{
    public class GeisService
    {
        /// <summary>
        /// This holds the client used by every operation method. It stays null until
        /// SetGServiceClient runs, so calling an operation method first throws
        /// NullReferenceException.
        /// </summary>
        internal GServiceClient _geisServiceIntf = null;
        public GServiceClient GeisServiceInterface
        { 
            get
            {
                return _geisServiceIntf;
            }
            set
            {
                _geisServiceIntf = value;
            }
        }

        /// <summary>
        /// Builds the WCF client for the URL and proxy settings in the request and replaces any
        /// client created earlier. ExecuteMethod calls it before every dispatch.
        /// </summary>
        internal void SetGServiceClient(GeisClientRequest2 req)
        {
            // Assigning WebRequest.DefaultWebProxy changes the proxy for the whole process, and
            // BasicHttpBinding uses that default proxy unless told otherwise. A null or empty
            // address creates a WebProxy with no address.
            IWebProxy webr = WebRequest.DefaultWebProxy = new WebProxy(string.IsNullOrEmpty(req.ProxyAdress) ? null : req.ProxyAdress);
            // The user and password are attached to that same process-wide proxy object.
            webr.Credentials = new NetworkCredential(req.ProxyUser, req.ProxyPassword);

            EndpointAddress epAdrs = new EndpointAddress(req.ServiceUrl);
            // With transport security the ServiceUrl must be an https address, because WCF rejects
            // an http scheme for this mode.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            // These limits are raised so that large responses such as label PDFs fit. In buffered
            // mode MaxBufferSize may not exceed MaxReceivedMessageSize, so both are set to
            // 20000000 bytes.
            binding.MaxReceivedMessageSize = 20000000;
            binding.MaxBufferSize = 20000000;
            binding.MaxBufferPoolSize = 20000000;
            // Nesting depth stays at 32 levels, while array and string content may be up to
            // 200000000 long.
            binding.ReaderQuotas.MaxDepth = 32;
            binding.ReaderQuotas.MaxArrayLength = 200000000;
            binding.ReaderQuotas.MaxStringContentLength = 200000000;

            GeisServiceInterface = new GServiceClient(binding, epAdrs);
            // This behavior adds MyMessageInspector, so every reply on this client passes through
            // its AfterReceiveReply.
            InspectorBehavior epInsp = new InspectorBehavior();
            GeisServiceInterface.Endpoint.EndpointBehaviors.Add(epInsp);
        }
        
        /// <summary>
        /// Returns the response serialized as XML. On failure it throws instead of returning an
        /// error value.
        /// </summary>
        public string ExecuteMethod(string xmlClientRequest)
        {
            // 0. Inicjalizacja
            GeisClientResponse2 resp = new GeisClientResponse2();

            try
            {
                // 1. Deserializacja requestu
                GeisClientRequest2 req;
                try
                {
                    // Any failure while converting the input XML is rethrown below as error number
                    // 100, with the original exception kept as the inner one.
                    req = (GeisClientRequest2)KexProcedury.XMLDoObiektu(xmlClientRequest, typeof(GeisClientRequest2));
                }
                catch (Exception ex)
                {
                    throw new GSvcWrapperException(string.Format(GServiceStale.ERR_DESERIALIZE_OBJECT, ex.Message, KexProcedury.IsNullInnerExceptMsg(ex.InnerException)), GServiceStale.ERR_NR_DESERIALIZE_OBJECT_CLIENT_EXEC, ex);
                }

                // 2. Przygotowanie serwisu do pracy
                SetGServiceClient(req);

                // 3. Wykonanie żądania na serwisie w zależności od ID metody przekazanej w request
                switch (req.IdMetody)
                {
                    // Id 1 creates a pickup followed by an order, and id 5 creates a pickup
                    // followed by an export.
                    case GServiceStale.GEIS_METODA_PRZESYLKA_PARCEL_ZAMOWIENIE:
                        DodajPrzesylke(req, ref resp);
                        break;
                    case GServiceStale.GEIS_METODA_PRZESYLKA_PARCEL_EKSPEDYCJA:
                        DodajPrzesylkeEkspedycja(req, ref resp);
                        break;
                    // Ids 2 and 3 download a PDF and write it to PDFFileName.
                    case GServiceStale.GEIS_METODA_ETYKIETA:
                        Etykieta(req, ref resp);
                        break;
                    case GServiceStale.GEIS_METODA_LIST_PRZEWOZOWY:
                        ListPrzewozowy(req, ref resp);
                        break;
                    // Id 4 only checks that the service is available.
                    case GServiceStale.GEIS_METODA_IS_HEALTHY:
                        IsHealthy(ref resp);
                        break;
                    default:
                        // Any other id, such as 0 from a request XML without IdMetody, fails with
                        // error number 101.
                        throw new GSvcWrapperException("Nieoczekiwana nazwa metody WSKex", GServiceStale.ERR_NR_NIEOCZEKIWANA_NAZWA_METODY);
                }

                // 4. Serializacja (odpowiedzi) obiektu (wyniku) do stringa
                return ObiektDoXml2(typeof(GeisClientResponse2), resp, true, true);
            }
            catch (EndpointNotFoundException ex)
            {
                // Only an endpoint failure caused by an HTTP 407 response from the proxy is
                // translated. Every other endpoint failure is rethrown as is, with its original
                // stack trace.
                if (ex.InnerException != null)
                {
                    if (ex.InnerException is WebException)
                    {
                        WebException iex = (WebException)ex.InnerException;

                        if (iex.Response is HttpWebResponse
                            && ((HttpWebResponse)iex.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                        {
                            // The new exception keeps the original WebException as its inner
                            // exception and carries the proxy's HTTP response.
                            throw new WebException(
                                ex.InnerException.Message,
                                ex.InnerException,
                                WebExceptionStatus.RequestProhibitedByProxy,
                                iex.Response);
                        }
                        else
                        {
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Creates a pickup and then registers the export for it. InsertExport is sent only after
        /// the pickup check has passed.
        /// </summary>
        internal void DodajPrzesylkeEkspedycja(GeisClientRequest2 req, ref GeisClientResponse2 resp)
        {
            try
            {
                // Wykonanie żądania CreatePickUp
                resp.PickUpResponse = GeisServiceInterface.CreatePickUp(req.PickUp);
                // Here the pickup passes only with "0000", or with "3000" when the pickup already
                // exists. Unlike DodajPrzesylke, a plain "0" is treated as an error.
                if (resp.PickUpResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_OK
                    && resp.PickUpResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_PICKUP_ALREADY_EXISTS)
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_PICKUP_EKSPEDYCJA, resp.PickUpResponse.ErrorCode, resp.PickUpResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_PICKUP_EKSPEDYCJA);


                // Wykonanie żądania InsertExport
                resp.InsertExportResponse = GeisServiceInterface.InsertExport(req.InsertExport);
                // The export step counts only "0000" as success. Any other code becomes error 305,
                // carrying the service's code and message.
                if (resp.InsertExportResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_OK)
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_INSERT_EXPORT, resp.InsertExportResponse.ErrorCode, resp.InsertExportResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_INSERT_EXPORT);
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Creates a pickup and then inserts the order for it. PickUpResponse stays filled in resp
        /// even when the order step throws afterwards.
        /// </summary>
        internal void DodajPrzesylke(GeisClientRequest2 req, ref GeisClientResponse2 resp)
        {
            try
            {
                // Wykonanie żądania CreatePickUp
                resp.PickUpResponse = GeisServiceInterface.CreatePickUp(req.PickUp);
                // Three codes pass here: "0000", "0" and "3000". Because "3000" passes, repeating
                // a request whose pickup already exists still goes on to InsertOrder.
                if (resp.PickUpResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_OK
                    && resp.PickUpResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_PICKUP_ALREADY_EXISTS
                    && resp.PickUpResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_OK_2)
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_PICKUP, resp.PickUpResponse.ErrorCode, resp.PickUpResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_PICKUP);
                

                // Wykonanie żądania InsertOrder
                resp.InsertOrderResponse = GeisServiceInterface.InsertOrder(req.InsertOrder);
                // The order step counts only "0000" as success. Any other code becomes error 301.
                if (resp.InsertOrderResponse.ErrorCode != GServiceStale.GEIS_ERROR_NUMBER_OK)
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_INSERT_ORDER, resp.InsertOrderResponse.ErrorCode, resp.InsertOrderResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_INSERT_ORDER);
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Fetches a label and saves its bytes as a file. Success is judged by whether
        /// ResponseObject is present, not by the error code.
        /// </summary>
        internal void Etykieta(GeisClientRequest2 req, ref GeisClientResponse2 resp)
        {
            try
            {
                // Wykonanie żądania GetLabel
                resp.GetLabelResponse = GeisServiceInterface.GetLabel(req.GetLabel);
                if (resp.GetLabelResponse.ResponseObject != null)
                {
                    // FileMode.Create creates the file or cuts an existing one to zero length. The
                    // using block closes the stream even if writing fails.
                    using (BinaryWriter pdfWriter = new BinaryWriter(File.Open(req.PDFFileName, FileMode.Create))) // Plik etykiety
                    {
                        // Only the first entry of LabelData is written, even if the response holds
                        // more than one.
                        pdfWriter.Write(resp.GetLabelResponse.ResponseObject.LabelData[0].Data);
                        pdfWriter.Flush();
                        pdfWriter.Close();
                    }
                }
                else
                {
                    // A missing ResponseObject becomes error 302, carrying the service's error
                    // code and message.
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_GET_LABEL, resp.GetLabelResponse.ErrorCode, resp.GetLabelResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_GET_LABEL);
                }
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Fetches the pickup list document and writes its raw bytes to PDFFileName. As with
        /// labels, it fails only when ResponseObject is absent.
        /// </summary>
        internal void ListPrzewozowy(GeisClientRequest2 req, ref GeisClientResponse2 resp)
        {
            try
            {
                // Wykonanie żądania GetPickupList
                resp.GetPickupListResponse = GeisServiceInterface.GetPickupList(req.GetPickupList);
                if (resp.GetPickupListResponse.ResponseObject != null)
                {
                    using (BinaryWriter pdfWriter = new BinaryWriter(File.Open(req.PDFFileName, FileMode.Create))) // Plik listu przewozowego
                    {
                        pdfWriter.Write(resp.GetPickupListResponse.ResponseObject.PickupListData);
                        pdfWriter.Flush();
                        pdfWriter.Close();
                    }
                }
                else
                {
                    // A missing ResponseObject becomes error 303.
                    throw new GSvcWrapperException(
                        string.Format(GServiceStale.ERR_MSG_NIEOCZEKIWANY_BLAD_GET_PICKUP_LIST, resp.GetPickupListResponse.ErrorCode, resp.GetPickupListResponse.ErrorMessage),
                        GServiceStale.ERR_NR_NIEOCZEKIWANY_BLAD_GET_PICKUP_LIST);
                }
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Calls the service health check with an empty argument. The reply goes into
        /// HealthyResponse without any error code check.
        /// </summary>
        internal void IsHealthy(ref GeisClientResponse2 resp)
        {
            try
            {
                // Wykonanie żądania IsHealthy
                resp.HealthyResponse = GeisServiceInterface.IsHealthy(string.Empty);
            }
            catch
            {
                // Każdy inny wyjątek rzutuj dalej w górę stosu wywołań
                throw;
            }
        }

        /// <summary>
        /// Serializes obiekt with XmlSerializer for the given type and returns the XML text
        /// collected in a StringBuilder.
        /// </summary>
        public static string ObiektDoXml2(Type typ, Object obiekt, bool pominDeklaracjeXml, bool indent = true)
        {
            // The second argument sets the default namespace to the empty string.
            XmlSerializer serializer = new XmlSerializer(typ, "");
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                serializer.Serialize(writer, obiekt);
                // The writer is closed before the builder is read, so all buffered output reaches
                // sb first.
                writer.Close();
            }
            return sb.ToString();
        }
    }
}
