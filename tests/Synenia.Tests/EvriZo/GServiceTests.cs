using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E6: courier GService (WCF over HTTPS) through GService_WS_WykonajMetode against stubs/evrizo-gservice.</summary>
    [Collection("EvriZo")]
    public class GServiceTests
    {
        // A day of its own for each run, so the stand-in's pickups of earlier runs don't count.
        private static readonly DateTime Day = DateTime.Today.AddDays(new Random().Next(1000, 100000));

        /// <summary>
        /// xUnit makes a new instance for every test, so the callback is set again before each one.
        /// It is process-wide, which is why the EvriZo collection runs tests one at a time.
        /// </summary>
        public GServiceTests()
        {
            // The host trusts the stand-in's certificate (made by its start.sh).
            X509Certificate2 trusted = new X509Certificate2(StandIns.GServiceCert);
            ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) =>
                cert != null && cert.GetCertHashString() == trusted.GetCertHashString();
        }

        /// <summary>
        /// WrongApiKey_EndsInError300WithTheServiceCode passes a different key to make the service
        /// reject the call.
        /// </summary>
        private static XElement Header(string apiKey = "G-API-KEY")
        {
            return new XElement("Header", new XElement("ApiKey", apiKey), new XElement("Login", "sklep1"));
        }

        private static XElement Shipment(string name, string reference)
        {
            return new XElement(name, Header(), new XElement("RequestObject",
                new XElement("DeliveryAddress", new XElement("City", "Praha"), new XElement("Country", "CZ"), new XElement("Name", "Jan Novak"),
                    new XElement("Street", "Dlouha 1"), new XElement("ZipCode", "11000")),
                new XElement("PickUpDate", Day.ToString("s")), new XElement("Reference", reference), new XElement("Weight", "2.5")));
        }

        /// <summary>
        /// In these tests IdMetody 1 places an order, 2 gets a label, 3 gets a pickup list, 4
        /// checks health and 5 places an export. The parts follow in the order given.
        /// </summary>
        private static string Request(int idMetody, params XElement[] parts)
        {
            return new XElement("GeisClientRequest2", new XElement("ServiceUrl", StandIns.GService), new XElement("IdMetody", idMetody), parts).ToString();
        }

        private static XElement PickUp(string apiKey = "G-API-KEY")
        {
            return new XElement("PickUp", Header(apiKey), new XElement("RequestObject",
                new XElement("CountItems", 1), new XElement("PickUpDate", Day.ToString("s")), new XElement("Weight", "2.5")));
        }

        /// <summary>
        /// A result other than 0 fails the test, with err as the message.
        /// </summary>
        private static XElement Call(string xml)
        {
            string xmlOut, err;
            int res = new _COMSeldeTec.EvriZo().GService_WS_WykonajMetode(xml, out xmlOut, out err);
            Assert.True(res == 0, err);
            return XElement.Parse(xmlOut);
        }

        private static string Order(string reference)
        {
            // Places an order and returns its PackNumber, for the label and pickup-list tests.
            XElement resp = Call(Request(1, PickUp(), Shipment("InsertOrder", reference)));
            return (string)resp.Element("InsertOrderResponse").Element("ResponseObject").Element("PackNumber");
        }

        [Fact]
        public void Order_CreatesPickupThenOrder_AndAcceptsAnExistingPickup()
        {
            // Both calls use the same Day. The second PickUp therefore finds the pickup the first
            // call made.
            XElement first = Call(Request(1, PickUp(), Shipment("InsertOrder", "ORD-1")));
            XElement second = Call(Request(1, PickUp(), Shipment("InsertOrder", "ORD-2")));
            Assert.StartsWith("G", (string)first.Element("InsertOrderResponse").Element("ResponseObject").Element("PackNumber"));
            // An existing pickup comes back as 3000, and the order is still placed (0000).
            Assert.Equal("3000", (string)second.Element("PickUpResponse").Element("ErrorCode"));
            Assert.Equal("0000", (string)second.Element("InsertOrderResponse").Element("ErrorCode"));
        }

        [Fact]
        public void Export_CreatesPickupThenExport()
        {
            XElement resp = Call(Request(5, PickUp(), Shipment("InsertExport", "EXP-1")));
            Assert.Equal("0000", (string)resp.Element("InsertExportResponse").Element("ErrorCode"));
            Assert.StartsWith("G", (string)resp.Element("InsertExportResponse").Element("ResponseObject").Element("PackNumber"));
        }

        [Fact]
        public void Label_IsWrittenToThePdfFile()
        {
            string pack = Order("ORD-LABEL");
            string pdf = Path.Combine(Path.GetTempPath(), "evrizo-label-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(pdf, new string('X', 2000)); // a longer file already there is replaced
            Call(Request(2, new XElement("GetLabel", Header(), new XElement("RequestObject", new XElement("Format", "PDF"),
                new XElement("PackNumbers", new XElement("string", pack)))),
                new XElement("PDFFileName", pdf)));
            string text = File.ReadAllText(pdf);
            File.Delete(pdf);
            Assert.StartsWith("%PDF", text);
            // Ending in "%%EOF\n" shows that the 2000 Xs were cut off, not partly overwritten.
            Assert.EndsWith("%%EOF\n", text);
            Assert.Contains(pack + " ORD-LABEL Praha", text);
        }

        [Fact]
        public void PickupList_IsWrittenToThePdfFile()
        {
            string pack = Order("ORD-LIST");
            string pdf = Path.Combine(Path.GetTempPath(), "evrizo-list-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(pdf, new string('X', 2000));
            // The list is asked for by Day, so it holds only this run's pickups.
            Call(Request(3, new XElement("GetPickupList", Header(), new XElement("RequestObject", new XElement("PickUpDate", Day.ToString("s")))),
                new XElement("PDFFileName", pdf)));
            string text = File.ReadAllText(pdf);
            File.Delete(pdf);
            Assert.EndsWith("%%EOF\n", text);
            Assert.Contains(pack, text);
        }

        [Fact]
        public void IsHealthy_AnswersOk()
        {
            // The health check takes no parts, only the address and method.
            XElement resp = Call(Request(4));
            Assert.Equal("0000", (string)resp.Element("HealthyResponse").Element("ErrorCode"));
        }

        [Fact]
        public void WrongApiKey_EndsInError300WithTheServiceCode()
        {
            string xmlOut, err;
            // Only the PickUp carries the wrong key. The failure therefore comes from
            // CreatePickUp, before any order is sent.
            int res = new _COMSeldeTec.EvriZo().GService_WS_WykonajMetode(Request(1, PickUp("zly"), Shipment("InsertOrder", "ORD-X")), out xmlOut, out err);
            Assert.Equal(300, res);
            // The return value is repeated in brackets, and the service's own code follows
            // "Numer:".
            Assert.StartsWith("[300]Wystąpił nieoczekiwany błąd podczas wywołania metody web service CreatePickUp:\r\nNumer: 1001", err);
        }
    }
}
