/*
 * Response contract for KEX service calls. It has one member for each kind of result, and each is
 * serialized under its own element name.
 */
using System;
using System.Collections.Generic;
using EvriZo.KEXWs;
using System.Xml.Serialization;


namespace EvriZo.KEX
{
    [Serializable]
    public class ClientResponse
    {
        [Serializable]
        public class SayHello
        {
            /// <summary>
            /// Serialized as NumeryTestowych containing Numer items, even though the field is named
            /// NumeryPrzesylek.
            /// </summary>
            [XmlArray("NumeryTestowych"), XmlArrayItem(ElementName = "Numer")]
            public List<String> NumeryPrzesylek;
        }

        public SayHello SayHelloResponse;
        /// <summary>
        /// Cancelled numbers appear as an AnulowanePrzesylki element with NumerPrzesylki items.
        /// </summary>
        [XmlArray("AnulowanePrzesylki"), XmlArrayItem(ElementName = "NumerPrzesylki")]
        public String[] AnulujPrzesylkiResponse;
        public StatusPrzesylki[] PobierzStatusyResponse;
        public Salonik[] PobierzSalonikiPoKodzieResponse;
        public PrzesylkaIdentyfikator[] DodajPrzesylkiResponse;
        public PrzesylkaIdentyfikator[] EdytujPrzesylkiResponse;
        public PrzesylkaIdentyfikator[] PobierzListeIndentyfikatorowPrzesylekResponse;

        /// <summary>
        /// Each Dane item holds one label printout as a string.
        /// </summary>
        [XmlArray("WydrukEtykiet"), XmlArrayItem(ElementName = "Dane")]
        public List<String> PobierzWydrukiEtykietResponse { get; set; }

        /// <summary>
        /// Each Dane item holds one waybill printout as a string, under WydrukListowPrzewozowych.
        /// </summary>
        [XmlArray("WydrukListowPrzewozowych"), XmlArrayItem(ElementName = "Dane")]
        public List<String> PobierzWydrukiListowPrzewozowychResponse { get; set; }
    }
}
