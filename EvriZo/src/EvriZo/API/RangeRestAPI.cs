/*
 * Asks a REST endpoint for order history within a date range and returns the raw response text.
 * NewOrderRange builds a NewOrderOrAddItemsRange request from the caller's range object and a
 * header holding the login and API key. It then sends the request through POST, which serializes
 * it with the shared JsonContent and JsonAPICall types and waits for the reply. The credentials
 * and base URL can be replaced through the public properties between calls, because the header and
 * URI are built from the fields each time.
 */
using EvriZo.GeisServiceReference;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EvriZo.API
{
    public class RangeRestAPI
    {
     
        private string login;
        private string password;
        private string apiKey;
        private string urlBase;
        
        /// <summary>
        /// A change made here takes effect on the next NewOrderRange call.
        /// </summary>
        public String LOGIN
        {
            get { return this.login; }
            set { this.login = value; }
        }
        public String PASSWORD
        {
            get { return this.password; }
            set { this.password = value; }
        }
        public String APIKEY
        {
            get { return this.apiKey; }
            set { this.apiKey = value; }
        }
        public String URLBASE
        {
            get { return this.urlBase; }
            set { this.urlBase = value; }
        }
        public RangeRestAPI(String login, String password, String apiKey, String urlBase)
        {
            this.login = login;
            this.password = password;
            this.apiKey = apiKey;
            this.urlBase = urlBase;
           

        }

        /// <summary>
        /// Returns the raw body of the ordershistory/range response; range must be non-null.
        /// </summary>
        public string NewOrderRange(RangeRequestObject range)
        {
            EvriZo.NewOrderOrAddItemsRange.RequestOfRangeRequestHUsxwOXq request = new EvriZo.NewOrderOrAddItemsRange.RequestOfRangeRequestHUsxwOXq();
            EvriZo.NewOrderOrAddItemsRange.RequestHeader header = new EvriZo.NewOrderOrAddItemsRange.RequestHeader();
            EvriZo.NewOrderOrAddItemsRange.RangeRequest rangeRequest = new EvriZo.NewOrderOrAddItemsRange.RangeRequest();

            header.ApiKey = apiKey;
            header.Login = login;

            rangeRequest.Range = new EvriZo.NewOrderOrAddItemsRange.OrderRange();
            // A new OrderRange may have a null RangeDate, so one is created through reflection
            // using the property type's parameterless constructor before FirstDate and LastDate
            // are set. Without this step the assignments below would throw NullReferenceException.
            var rangeDateProperty = typeof(EvriZo.NewOrderOrAddItemsRange.OrderRange).GetProperty("RangeDate");
            if (rangeDateProperty.GetValue(rangeRequest.Range, null) == null)
                rangeDateProperty.SetValue(rangeRequest.Range, Activator.CreateInstance(rangeDateProperty.PropertyType), null);

            rangeRequest.Range.QueryTime = range.QueryTime;
            rangeRequest.Range.RangeDate.FirstDate = range.FirstDate;
            rangeRequest.Range.RangeDate.LastDate = range.LastDate;
            
            request.RequestObject = rangeRequest;
            request.Header = header;


            var result = POST(request, "ordershistory/range");

            return result;  
        }
        private string POST(object ObjectSrc, string act)
        {

            // As in the preorder client, urlBase must end with a slash, because the action path is
            // appended directly.
            string uri = urlBase + act;
            HttpContent data = null;
            HttpRequestMessage msgRequest = null;
            HttpResponseMessage msgResponse = null;

            data = new JsonContent(ObjectSrc);
            msgRequest = new HttpRequestMessage(HttpMethod.Post, uri);
            msgRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            msgRequest.Content = data;
            JsonContent.apiKey = apiKey;

            using (HttpClientHandler handler = new HttpClientHandler())
                using (HttpClient client = new HttpClient(handler))
                {
                    System.Threading.Tasks.Task<HttpResponseMessage> postTask = client.SendAsync(msgRequest);

                    // Blocks until the response arrives; the body is returned whatever the status
                    // code.
                    postTask.Wait();
                    msgResponse = postTask.Result;
                }

            return msgResponse.Content.ReadAsStringAsync().Result;


        }

    }

}
