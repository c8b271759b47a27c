/*
 * Builds a preorder from the caller's order, contractor, consignment and item objects, sends it as
 * JSON to a REST endpoint and returns the raw response text. addPreorder copies the input fields
 * into a new ProofOfPreorder object graph and wraps it with a header that holds the API key and
 * login. It then hands the request to POST. POST joins the base URL to the action path, wraps the
 * object in a JsonContent whose body JsonAPICall has already serialized, and waits for the reply.
 * The credentials are fixed at construction and read again on every call.
 */
using EvriZo.GeisServiceReference;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EvriZo.API
{
    public class PreorderRestAPI
    {       
        private string login;
        private string password;
        private string apiKey;
        private string urlBase;
        

        /// <summary>
        /// Stores the values as given without checking them, so a null or malformed base URL only
        /// shows up when POST builds the request URI.
        /// </summary>
        public PreorderRestAPI(String _login, String _password, String _apiKey, String _urlBase)
        {
            this.login = _login;
            this.password = _password;
            this.apiKey = _apiKey;
            this.urlBase = _urlBase;
           

        }

        /// <summary>
        /// Returns the body of the addorder response as a string. _order,
        /// _order.SaleDates.SaleDate, _contractor, _consignment and _items are used without null
        /// checks, so each must be non-null. An empty item list sends a zero-length Items array.
        /// </summary>
        public string addPreorder(Order _order, OrderContractor _contractor,OrderConsignment _consignment, List<OrderItem> _items)
        {
            EvriZo.ProofOfPreorder.Order newOrder = new EvriZo.ProofOfPreorder.Order();
            EvriZo.ProofOfPreorder.RequestHeader header = new EvriZo.ProofOfPreorder.RequestHeader();
            EvriZo.ProofOfPreorder.RequestOfOrderRequestHUsxwOXq request = new EvriZo.ProofOfPreorder.RequestOfOrderRequestHUsxwOXq();
            EvriZo.ProofOfPreorder.OrderRequest orderRequest = new EvriZo.ProofOfPreorder.OrderRequest();


            newOrder.ControlData = _order.ControlData;

            newOrder.Source = _order.Source;

            newOrder.OrderNumber = _order.OrderNumber;
            newOrder.ExternalOrderNumber = _order.ExternalOrderNumber;
            newOrder.SaleDates = new EvriZo.ProofOfPreorder.DateItem();
            newOrder.SaleDates.SaleDate = new EvriZo.ProofOfPreorder.SaleDate();
            newOrder.SaleDates.SaleDate.SaleDate = _order.SaleDates.SaleDate.SaleDate;

            // Takes the numeric value of the service reference's Normal priority and parses it as
            // text into the ProofOfPreorder enum, so the two enums are matched by underlying
            // integer, not by name. For example, if Normal were 0, the string "0" would yield the
            // ProofOfPreorder value 0.
            newOrder.ShippingPriority = (EvriZo.ProofOfPreorder.ShippingPriority)Enum.Parse(typeof(EvriZo.ProofOfPreorder.ShippingPriority), ((int)EvriZo.GeisServiceReference.ShippingPriority.Normal).ToString());

            newOrder.Contractor = new EvriZo.ProofOfPreorder.OrderContractor();

            newOrder.Contractor.Company = _contractor.Company;
            newOrder.Contractor.FirstName = _contractor.FirstName;
            newOrder.Contractor.LastName = _contractor.LastName;
            newOrder.Contractor.Street = _contractor.Street;
            newOrder.Contractor.City = _contractor.City;
            newOrder.Contractor.ZipCode = _contractor.ZipCode;
            newOrder.Contractor.Country = _contractor.Country;
            newOrder.Contractor.Email = _contractor.Email;
            newOrder.Contractor.Phone = _contractor.Phone;


            newOrder.Consignment = new EvriZo.ProofOfPreorder.OrderConsignment();

            newOrder.Consignment.Company = _consignment.Company;
            newOrder.Consignment.FirstName = _consignment.FirstName;
            newOrder.Consignment.LastName = _consignment.LastName;
            newOrder.Consignment.Street = _consignment.Street;
            newOrder.Consignment.City = _consignment.City;
            newOrder.Consignment.ZipCode = _consignment.ZipCode;
            newOrder.Consignment.Country = _consignment.Country;
            newOrder.Consignment.Email = _consignment.Email;
            newOrder.Consignment.Phone = _consignment.Phone;


            newOrder.Items = new EvriZo.ProofOfPreorder.Item[_items.Count];
                for (int i = 0; i < _items.Count; i++)
                {
                  newOrder.Items[i]  = new EvriZo.ProofOfPreorder.Item();

                    newOrder.Items[i].Index = _items[i].Index;
                    newOrder.Items[i].Ean = _items[i].Ean;
                    newOrder.Items[i].Quantity = _items[i].Quantity;
                    // Each nullable price, fee, discount and rate is copied only when it has a
                    // value; otherwise the target member keeps whatever value a new Item starts
                    // with.
                    if(_items[i].NetPrice.HasValue)
                        newOrder.Items[i].NetPrice = _items[i].NetPrice.Value;
                    if (_items[i].TotalNetPrice.HasValue)
                        newOrder.Items[i].TotalNetPrice = _items[i].TotalNetPrice.Value;
                    if(_items[i].TotalNetPricePromo.HasValue)
                        newOrder.Items[i].TotalNetPricePromo = _items[i].TotalNetPricePromo.Value;
                    if(_items[i].GrossPrice.HasValue)
                        newOrder.Items[i].GrossPrice = _items[i].GrossPrice.Value;
                    if(_items[i].UnitCarriageFee.HasValue)
                        newOrder.Items[i].UnitCarriageFee = _items[i].UnitCarriageFee.Value;
                    if(_items[i].PackageFee.HasValue)
                        newOrder.Items[i].PackageFee = _items[i].PackageFee.Value;
                    if(_items[i].BasketDiscount.HasValue)
                        newOrder.Items[i].BasketDiscount = _items[i].BasketDiscount.Value;
                    if(_items[i].BasketDiscountAccepted.HasValue)
                        newOrder.Items[i].BasketDiscountAccepted = _items[i].BasketDiscountAccepted.Value;
                    if(_items[i].VatRate.HasValue)
                        newOrder.Items[i].VatRate = _items[i].VatRate.Value;
                    if(_items[i].CarriageTaxRate.HasValue)
                    newOrder.Items[i].CarriageTaxRate = _items[i].CarriageTaxRate.Value;

                }

            header.ApiKey = apiKey;
            header.Login = login;

            orderRequest.Order = newOrder;
            request.Header = header;
            request.RequestObject = orderRequest;


            var result = POST(request, "orders/addorder");

            return result;
        }
        /// <summary>
        /// Returns the response body whatever the HTTP status code, so an error reply comes back as
        /// text rather than as an exception.
        /// </summary>
        private string POST(object ObjectSrc, string act)
        {

            string uri = urlBase + act;
            HttpContent data = null;
            HttpRequestMessage msgRequest = null;
            HttpResponseMessage msgResponse = null;

            data = new JsonContent(ObjectSrc);
            msgRequest = new HttpRequestMessage(HttpMethod.Post, uri);
            msgRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            msgRequest.Content = data;
            JsonContent.apiKey = apiKey;

            // A new handler and client are created and disposed on every call. Wait blocks the
            // calling thread, and a failed send surfaces as an AggregateException.
            using (HttpClientHandler handler = new HttpClientHandler())
                using (HttpClient client = new HttpClient(handler))
                {
                    System.Threading.Tasks.Task<HttpResponseMessage> postTask = client.SendAsync(msgRequest);

                    postTask.Wait();
                    msgResponse = postTask.Result;
                }

            // By default SendAsync buffers the whole response, so the content can still be read
            // here after the client has been disposed.
            return msgResponse.Content.ReadAsStringAsync().Result;


        }

    }
    #region SUPPPORT CLASSES

    /// <summary>
    /// Serializes the value once, in the constructor, into an in-memory buffer, which HttpClient
    /// later copies to the network stream.
    /// </summary>
    public class JsonContent : HttpContent
    {
        private MemoryStream _Stream = new MemoryStream();

        public static string apiKey = "";
        public JsonContent(object value)
        {
            Headers.ContentType = new MediaTypeHeaderValue("application/json");
            if (value != null)
                JsonAPICall.Serialize(value, _Stream);
            // Rewinds the buffer after writing so that SerializeToStreamAsync copies from the
            // start; without this the body would be sent empty. A null value leaves the buffer
            // empty and sends a zero-length body.
            _Stream.Position = 0;
        }
        protected override System.Threading.Tasks.Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            return _Stream.CopyToAsync(stream);
        }
        protected override bool TryComputeLength(out long length)
        {
            // The buffer's length is known in advance, so the request can carry a Content-Length
            // header instead of being chunked.
            length = _Stream.Length;
            return true;
        }
    }

    public class JsonAPICall
    {
        /// <summary>
        /// Uses the runtime type of value, so that concrete type's data contract attributes decide
        /// the JSON member names; value must not be null.
        /// </summary>
        static public void Serialize(object value, Stream s)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(value.GetType());
            serializer.WriteObject(s, value);
        }
    }


    #endregion

}
