using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E5: KEX courier service through Kex_WS_WykonajMetode against stubs/evrizo-kex.</summary>
    [Collection("EvriZo")]
    public class KexTests
    {
        /// <summary>
        /// XElement skips null content, so each optional argument left null leaves its element out
        /// of the request.
        /// </summary>
        private static string Request(string metoda, string wsKey = "KEX-KEY-1", string[] numery = null, string kod = null, XElement[] przesylki = null, string data = null)
        {
            return new XElement("ClientRequest",
                new XElement("ServiceUrl", StandIns.Kex),
                new XElement("NazwaMetody", metoda),
                new XElement("WsKey", wsKey),
                numery == null ? null : new XElement("NumeryPrzesylek", numery.Select(n => new XElement("NumerPrzesylki", n))),
                kod == null ? null : new XElement("KodPocztowy", kod),
                przesylki == null ? null : new XElement("Przesylki", przesylki),
                data == null ? null : new XElement("DataUtworzenia", data)).ToString();
        }

        /// <summary>
        /// numer is given only when editing an existing shipment. New shipments get their number
        /// from the service.
        /// </summary>
        private static XElement Przesylka(string odbiorca, string ident, string numer = null)
        {
            return new XElement("Przesylka", numer == null ? null : new XElement("NumerPrzesylki", numer),
                new XElement("IdentyfikatorXml", ident), new XElement("Odbiorca", odbiorca), new XElement("Adres", "ul. Prosta 2"),
                new XElement("KodPocztowy", "00-950"), new XElement("Miasto", "Warszawa"), new XElement("Waga", "1.5"));
        }

        private static XElement Call(string xml)
        {
            string xmlOut, err;
            int res = new _COMSeldeTec.EvriZo().Kex_WS_WykonajMetode(xml, out xmlOut, out err);
            Assert.True(res == 0, err);
            return XElement.Parse(xmlOut);
        }

        /// <summary>
        /// Returns the number the service gave the new shipment.
        /// </summary>
        private static string Dodaj(string odbiorca, string ident)
        {
            XElement resp = Call(Request("DodajPrzesylki", przesylki: new[] { Przesylka(odbiorca, ident) }));
            return (string)resp.Element("DodajPrzesylkiResponse").Element("PrzesylkaIdentyfikator").Element("NumerPrzesylki");
        }

        private static string Status(string numer)
        {
            // Only the first StatusPrzesylki is read, since exactly one number is asked for.
            return (string)Call(Request("PobierzStatusy", numery: new[] { numer })).Element("PobierzStatusyResponse").Element("StatusPrzesylki").Element("Status");
        }

        [Fact]
        public void SayHello_EchoesTheTestNumbers()
        {
            XElement resp = Call(Request("SayHello", numery: new[] { "1", "2" }));
            // The numbers must come back in the order sent.
            Assert.Equal(new[] { "1", "2" }, resp.Element("SayHelloResponse").Element("NumeryTestowych").Elements("Numer").Select(e => e.Value));
        }

        [Fact]
        public void AddShipment_IsNumberedAndAccepted()
        {
            string numer = Dodaj("Jan Kowalski", "X-ADD");
            Assert.StartsWith("KEX", numer);
            Assert.Equal("PRZYJETA", Status(numer));
        }

        [Fact]
        public void EditShipment_ChangesTheStoredShipment()
        {
            string numer = Dodaj("Jan Kowalski", "X-EDIT");
            // The shipment is found by its NumerPrzesylki. The recipient and the identifier are
            // both replaced.
            XElement resp = Call(Request("EdytujPrzesylki", przesylki: new[] { Przesylka("Anna Nowak", "X-EDIT-2", numer) }));
            Assert.Equal("X-EDIT-2", (string)resp.Element("EdytujPrzesylkiResponse").Element("PrzesylkaIdentyfikator").Element("IdentyfikatorXml"));
            // The label comes as Base64. It is decoded as UTF-8 text to look for the new
            // recipient.
            string label = (string)Call(Request("PobierzWydrukiEtykiet", numery: new[] { numer })).Element("WydrukEtykiet").Element("Dane");
            Assert.Contains("Anna Nowak", Encoding.UTF8.GetString(Convert.FromBase64String(label)));
        }

        [Fact]
        public void CancelShipment_MarksItCancelled()
        {
            string numer = Dodaj("Jan Kowalski", "X-CANCEL");
            XElement resp = Call(Request("AnulujPrzesylki", numery: new[] { numer }));
            Assert.Equal(numer, (string)resp.Element("AnulowanePrzesylki").Element("NumerPrzesylki"));
            Assert.Equal("ANULOWANA", Status(numer));
        }

        [Fact]
        public void PickupPointsByPostcode_ListsThePointsOfThatCode()
        {
            XElement resp = Call(Request("PobierzSalonikiPoKodzie", kod: "31-042"));
            Assert.Equal(new[] { "KRK01" }, resp.Element("PobierzSalonikiPoKodzieResponse").Elements("Salonik").Select(s => (string)s.Element("Kod")));
        }

        [Fact]
        public void ShipmentIdentifiersOfADay_ListTheShipmentsCreatedThen()
        {
            string numer = Dodaj("Jan Kowalski", "X-LIST");
            // Contains, not Equal: other shipments created today, in this run or earlier ones, are
            // listed too.
            XElement resp = Call(Request("PobierzListeIndentyfikatorowPrzesylek", data: DateTime.Today.ToString("yyyy-MM-dd")));
            Assert.Contains(numer, resp.Element("PobierzListeIndentyfikatorowPrzesylekResponse").Elements("PrzesylkaIdentyfikator").Select(p => (string)p.Element("NumerPrzesylki")));
        }

        [Fact]
        public void WaybillPrint_ReturnsAPdfPerShipment()
        {
            string numer = Dodaj("Jan Kowalski", "X-WAYBILL");
            XElement resp = Call(Request("PobierzWydrukiListowPrzewozowych", numery: new[] { numer }));
            string pdf = Encoding.UTF8.GetString(Convert.FromBase64String((string)resp.Element("WydrukListowPrzewozowych").Element("Dane")));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains(numer, pdf);
        }

        [Fact]
        public void WrongWsKey_EndsInMinusOneWithTheSoapFault()
        {
            string xmlOut, err;
            // A rejected WsKey surfaces as -1 with the fault text, not as a bracketed code.
            int res = new _COMSeldeTec.EvriZo().Kex_WS_WykonajMetode(Request("SayHello", wsKey: "zly"), out xmlOut, out err);
            Assert.Equal(-1, res);
            Assert.Contains("Nieprawidłowy klucz WsKey", err);
        }

        [Fact]
        public void UnknownMethod_EndsInError101()
        {
            string xmlOut, err;
            // An unknown name is rejected with 101 before any call to the service.
            int res = new _COMSeldeTec.EvriZo().Kex_WS_WykonajMetode(Request("Nieznana"), out xmlOut, out err);
            Assert.Equal(101, res);
            Assert.Equal("[101]Nieoczekiwana nazwa metody WSKex", err);
        }
    }
}
