/*
 * Request contract for a KEX service call. It carries the service URL and proxy settings, the
 * method name with its key, and the parameters the method needs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvriZo.KEXWs;

namespace EvriZo.KEX
{
    [Serializable]
    public class ClientRequest
    {
        public String ServiceUrl { get; set; }
        public string ProxyAdress { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }

        public String NazwaMetody;
        public String WsKey;
        /// <summary>
        /// Serialized as a NumeryPrzesylek element that holds one NumerPrzesylki element per
        /// number.
        /// </summary>
        [XmlArray("NumeryPrzesylek"), XmlArrayItem(ElementName = "NumerPrzesylki")]
        public List<String> NumeryPrzesylek { get; set; }
        public String KodPocztowy;
        public Przesylka[] Przesylki;
        public String DataUtworzenia;
        public String IdentyfikatorXmlPrzesylki;
    }
}
