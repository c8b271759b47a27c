/*
 * Converts objects to and from XML strings with XmlSerializer and defines the types that travel as
 * XML. OperacjaDane (root DANE_OPERACJI) holds one operation's result and may carry a RaportDane
 * list of report entries. PePParametryXML (root PEP_PARAMETRY) holds string parameters. OBJToXml
 * writes without an XML declaration, namespace attributes or byte-order mark. XMLToOBJ reads with
 * DTD processing prohibited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using QuaraNor;
using QuaraNor.Payment;

namespace PePTerminalNet
{
    public class XML
    {
        // Convert to XML
        public static string OBJToXml(object obiekt, Encoding enc = null)
        {
            Encoding stdEnc;
            try
            {
                // A null encoding falls back to UTF-8. The chosen encoding both configures the
                // writer and decodes the written bytes, so the two always agree.
                if (enc == null)
                    stdEnc = Encoding.UTF8;
                else
                    stdEnc = enc;

                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // its default xsi and xsd declarations to the root element.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                XmlSerializer xsXmlSerializer = new XmlSerializer(obiekt.GetType(), "");

                // OmitXmlDeclaration drops the leading <?xml ...?> line, and Indent makes the
                // output multi-line.
                using (MemoryStream memoryStream = new MemoryStream())
                using (XmlWriter xw = XmlWriter.Create(memoryStream, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true, Encoding = stdEnc, Indent = true }))
                {
                    xsXmlSerializer.Serialize(xw, obiekt, ns);

                    // With UTF-8 the writer emits a byte-order mark, which GetString decodes as a
                    // leading U+FEFF character. Comparing against the decoded preamble strips it,
                    // so the string starts at the root element.
                    String preamble = stdEnc.GetString(stdEnc.GetPreamble());
                    string obs = stdEnc.GetString(memoryStream.ToArray());
                    if (obs.StartsWith(preamble))
                    {
                        obs = obs.Remove(0, preamble.Length);
                    }

                    return obs;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Convert from XML
        public static object XMLToOBJ(string paramXML, Type typ)
        {
            try
            {
                // The caller supplies the type and must cast the result to it. A root element that
                // does not match the type's XmlRoot makes Deserialize throw
                // InvalidOperationException.
                XmlSerializer serializer = new XmlSerializer(typ, "");

                using (StringReader reader = new StringReader(paramXML))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    return serializer.Deserialize(xmlReader);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region XML_OBJ

        /// <summary>
        /// XmlSerializer omits members that are null, both nullable values and strings, so unset
        /// fields produce no element and stay null after reading.
        /// </summary>
        [XmlRoot("DANE_OPERACJI"), Serializable()]
        public class OperacjaDane
        {
            private DateTime? _DateOperation = null;
            /// <summary>
            /// PAYAPP_TRXEND is a value type here; the nullable wrapper lets the TrxDetails element
            /// be absent.
            /// </summary>
            private PAYAPP_TRXEND? _TrxDetails = null;
            private int? _MerchantProfile = null;
            private string _MerchantProfileName;
            private TRX_STATUS _TrxStatus;
            private string _Name;
            private string _MID;
            /// <summary>
            /// When null, no RaportEOD element is written.
            /// </summary>
            private RaportDane _RaportEOD;

            public DateTime? DateOperation
            {
                get { return _DateOperation; }
                set { _DateOperation = value; }
            }

            /// <summary>
            /// Namespace "" keeps this element unqualified even when a default namespace is in
            /// effect.
            /// </summary>
            [XmlElement(ElementName = "TrxDetails", Namespace = "")]
            public PAYAPP_TRXEND? TrxDetails
            {
                get { return _TrxDetails; }
                set { _TrxDetails = value; }
            }

            public int? MerchantProfile
            {
                get { return _MerchantProfile; }
                set { _MerchantProfile = value; }
            }

            public string MerchantProfileName
            {
                get { return _MerchantProfileName; }
                set { _MerchantProfileName = value; }
            }

            public TRX_STATUS TrxStatus
            {
                get { return _TrxStatus; }
                set { _TrxStatus = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            public string MID
            {
                get { return _MID; }
                set { _MID = value; }
            }
            public RaportDane RaportEOD
            {
                get { return _RaportEOD; }
                set { _RaportEOD = value; }
            }

            /// <summary>
            /// Uses OBJToXml defaults: UTF-8, no declaration, indented.
            /// </summary>
            public string ToXML()
            {
                return OBJToXml(this);
            }
        }

        /// <summary>
        /// Has no XmlRoot because it is serialized as a member, under the element name of the
        /// property holding it, such as RaportEOD.
        /// </summary>
        [Serializable()]
        public class RaportDane
        {

            /// <summary>
            /// Stored separately from the list; nothing in this class derives it from
            /// RaportPozycje.Count.
            /// </summary>
            private int _IloscPozycji;
            private List<PAYAPP_TRXEND?> _RaportPozycje;

            public int IloscPozycji
            {
                get { return _IloscPozycji; }
                set { _IloscPozycji = value; }
            }

            /// <summary>
            /// XmlElement flattens the list: two entries become two sibling TrxDetails elements
            /// directly inside the parent, with no wrapper. On reading, each TrxDetails element is
            /// appended to the list.
            /// </summary>
            [XmlElement(ElementName = "TrxDetails")]
            public List<PAYAPP_TRXEND?> RaportPozycje
            {
                get { return _RaportPozycje; }
                set { _RaportPozycje = value; }
            }

        }





        /// <summary>
        /// Every value is a string, amounts included, so deserializing does no numeric parsing. An
        /// element missing from the input leaves its property null.
        /// </summary>
        [XmlRoot("PEP_PARAMETRY"), Serializable()]
        public class PePParametryXML
        {
            private string _TERMINAL_ADRES;
            private string _TERMINAL_ID;
            private string _MID;
            private string _NAZWA_OPERACJI;
            private string _AMOUNT;
            private string _AMOUNT_CB;
            private string _ID_DOK_SPRZ;
            private string _TYTUL_PLATNOSCI;
            private string _MERCHANT_PROFILE;
            private string _LOG_FOLDER;
            private string _ID_PLATNOSCI_REV;

            public string TERMINAL_ADRES
            {
                get { return _TERMINAL_ADRES; }
                set { _TERMINAL_ADRES = value; }
            }

            public string TERMINAL_ID
            {
                get { return _TERMINAL_ID; }
                set { _TERMINAL_ID = value; }
            }

            public string MID
            {
                get { return _MID; }
                set { _MID = value; }
            }

            public string NAZWA_OPERACJI
            {
                get { return _NAZWA_OPERACJI; }
                set { _NAZWA_OPERACJI = value; }
            }

            public string AMOUNT
            {
                get { return _AMOUNT; }
                set { _AMOUNT = value; }
            }

            public string AMOUNT_CB
            {
                get { return _AMOUNT_CB; }
                set { _AMOUNT_CB = value; }
            }

            public string ID_DOK_SPRZ
            {
                get { return _ID_DOK_SPRZ; }
                set { _ID_DOK_SPRZ = value; }
            }

            public string TYTUL_PLATNOSCI
            {
                get { return _TYTUL_PLATNOSCI; }
                set { _TYTUL_PLATNOSCI = value; }
            }

            public string MERCHANT_PROFILE
            {
                get { return _MERCHANT_PROFILE; }
                set { _MERCHANT_PROFILE = value; }
            }

            public string LOG_FOLDER
            {
                get { return _LOG_FOLDER; }
                set { _LOG_FOLDER = value; }
            }

            public string ID_PLATNOSCI_REV
            {
                get { return _ID_PLATNOSCI_REV; }
                set { _ID_PLATNOSCI_REV = value; }
            }

        }

        #endregion

    }
}
