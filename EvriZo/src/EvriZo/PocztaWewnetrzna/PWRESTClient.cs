using System;
using System.IO;
using System.Net;
using System.Text;

namespace EvriZo.PocztaWewnetrzna
{
    /// <summary>
    /// One JSON call to the internal parcel-exchange REST service. RequestContent is sent as the
    /// body of a POST; a set Token goes out as a Bearer authorization. After the call
    /// ResponseContent holds the body returned, also for an error status.
    /// </summary>
    public class PWRESTClient
    {
        public string URL { get; set; }
        public string Token { get; set; }
        public string RequestContent { get; set; }
        public string ResponseContent { get; set; }

        private HttpWebRequest _request;

        public PWRESTClient(string url)
        {
            URL = url;
        }

        /// <summary>0 for an HTTP 2xx answer, -1 otherwise, with the status and body in errormsg.</summary>
        public int WykonajMetodePOST(out string errormsg)
        {
            return Wykonaj("POST", out errormsg);
        }

        public int WykonajMetodeGET(out string errormsg)
        {
            return Wykonaj("GET", out errormsg);
        }

        private int Wykonaj(string metoda, out string errormsg)
        {
            errormsg = "";
            ResponseContent = "";
            _request = (HttpWebRequest)WebRequest.Create(URL);
            _request.Method = metoda;
            _request.Accept = "application/json";
            if (!string.IsNullOrEmpty(Token))
                _request.Headers[HttpRequestHeader.Authorization] = "Bearer " + Token;
            if (metoda == "POST")
            {
                byte[] body = Encoding.UTF8.GetBytes(RequestContent ?? "");
                _request.ContentType = "application/json; charset=utf-8";
                _request.ContentLength = body.Length;
                using (Stream s = _request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)_request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    ResponseContent = reader.ReadToEnd();
                }
                return 0;
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                HttpWebResponse response = (HttpWebResponse)ex.Response;
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    ResponseContent = reader.ReadToEnd();
                }
                errormsg = (int)response.StatusCode + " " + response.StatusDescription + (string.IsNullOrEmpty(ResponseContent) ? "" : Environment.NewLine + ResponseContent);
                response.Close();
                return -1;
            }
        }

        /// <summary>Releases the connection; URL, RequestContent and ResponseContent stay readable.</summary>
        public void Destroy()
        {
            if (_request != null)
            {
                _request.Abort();
                _request = null;
            }
        }
    }
}
