// PritaRix puts its proxy types in the global namespace (Order, Status, Session, Host, …); the test project refers
// to it under the alias PritaRixLib so they don't hide same-named types of other assemblies in other tests.
extern alias PritaRixLib;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using Xunit;
using Biblioteka = PritaRixLib::PritaRix.PritaRix;

namespace Synenia.Tests.PritaRix
{
    // P1-P11: PritaRix.PritaRix against the ticketing service stand-in (stubs/ticketing, http://127.0.0.1:18004/...).
    // Every test starts from the stand-in's starting data (POST /reset).
    public class PritaRixTests
    {
        private const string Serwis = "http://127.0.0.1:18004";
        /// <summary>
        /// Resolved from this source file's folder, captured at compile time through
        /// CallerFilePath, three levels up; so it depends on the repository layout, not on the
        /// working directory.
        /// </summary>
        private static readonly string KatalogStubu = Path.GetFullPath(Path.Combine(KatalogTestu(), "../../../stubs/ticketing"));
        /// <summary>
        /// A new folder per test instance for PDF output, so tests never share output files.
        /// </summary>
        private readonly string _katalog = Path.Combine(Path.GetTempPath(), "pritarix-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Passed by ref into every library call of a test; the wrong-password test checks that the
        /// service message lands here.
        /// </summary>
        private string _blad = string.Empty;

        public PritaRixTests()
        {
            // start.sh is idempotent: returns at once when the service already listens (CI starts it before the tests).
            Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(KatalogStubu, "start.sh") + "\"") { UseShellExecute = false });
            p.WaitForExit();
            // A script that fails to start the service stops every test in the constructor, before
            // any library call.
            Assert.Equal(0, p.ExitCode);
            // Posting an empty body to reset restores the starting data and counters, which is why
            // the session and logout counts checked later start from zero in each test.
            using (WebClient wc = new WebClient()) wc.UploadString(Serwis + "/reset", "");
            Directory.CreateDirectory(_katalog);
        }

        private static string KatalogTestu([CallerFilePath] string plik = null)
        {
            // Returns the folder of this source file as recorded at the call site; passing an
            // argument explicitly would replace that path.
            return Path.GetDirectoryName(plik);
        }

        /// <summary>
        /// Points the library at the service's SOAP endpoint with fixed company and cashier
        /// settings; only the cashier password varies, so a test can start with a bad one and fix
        /// it on the same object.
        /// </summary>
        private static Biblioteka Nowa(string hasloKasjera = "tajne1")
        {
            Biblioteka b = new Biblioteka();
            b.Ws_Adres_WebService = Serwis + "/services/EnterWebService.EnterWebServiceHttpSoap11Endpoint/";
            b.Ws_Firma_Uzytkownik = "kasa";
            b.WS_Firma_Haslo = "haslo-firmy";
            b.Ws_Firma_Id_Firmy = 7;
            b.cashierLogin = "jan";
            b.cashierPassword = hasloKasjera;
            return b;
        }

        // Open sessions and logouts so far, as the service counts them.
        private static string StanSerwisu()
        {
            // Spaces are stripped so the JSON compares as an exact string however the service
            // spaces it.
            using (WebClient wc = new WebClient()) return wc.DownloadString(Serwis + "/state").Replace(" ", "");
        }

        private static string[] Pola(string xml, string element, string pole)
        {
            // Reads the named child of each top-level element of that name, in document order; a
            // missing child gives null instead of throwing, because of the explicit string cast.
            return XDocument.Parse(xml).Root.Elements(element).Select(e => (string)e.Element(pole)).ToArray();
        }

        [Fact]
        public void getEmployeeBookings_ListsOpenEmployeeBookingsFlatAndLogsOut()
        {
            string xml = string.Empty;

            Assert.Equal(0, Nowa().getEmployeeBookings(ref xml, ref _blad));

            Assert.Equal(new[] { "101", "103" }, Pola(xml, "Book", "idBookItem"));
            Assert.Equal("0", (string)XDocument.Parse(xml).Root.Element("errorCode"));
            // One call leaves no open session and one logout, so getEmployeeBookings logs in and
            // logs out again within the same call.
            Assert.Equal("{\"sessions\":0,\"logouts\":1}", StanSerwisu());
        }

        [Fact]
        public void findBookingByCustomer_FindsByDocumentNumber()
        {
            string xml = string.Empty;

            // Items 102 and 103 carry this document number in the starting data.
            Assert.Equal(0, Nowa().findBookingByCustomer("XYZ987654", false, true, false, ref xml, ref _blad));

            Assert.Equal(new[] { "102", "103" }, Pola(xml, "Book", "idBookItem"));
        }

        [Fact]
        public void findBookingByGroup_ExactOrPartNumber()
        {
            string xml = string.Empty;
            Biblioteka b = Nowa();

            // With the flag true, 5001 matches two items; with it false, the shorter 500 matches
            // inside all three group numbers.
            Assert.Equal(0, b.findBookingByGroup("5001", true, ref xml, ref _blad));
            Assert.Equal(new[] { "101", "102" }, Pola(xml, "Book", "idBookItem"));
            Assert.Equal(0, b.findBookingByGroup("500", false, ref xml, ref _blad));
            Assert.Equal(new[] { "101", "102", "103" }, Pola(xml, "Book", "idBookItem"));
        }

        [Fact]
        public void confirmBooking_MakesOrderWithTicketAndTakesBookingOffTheList()
        {
            string xml = string.Empty, zamowienie = string.Empty;
            Biblioteka b = Nowa();

            Assert.Equal(0, b.confirmBooking(101, ref xml, ref _blad));

            // The confirmation XML must hold exactly one Book with an orderId; Single throws on
            // none or several.
            int idZamowienia = int.Parse(Pola(xml, "Book", "orderId").Single());
            Assert.Equal(0, b.getOrderNumber(idZamowienia, ref zamowienie, ref _blad));
            // The order number is a fixed prefix followed by the id just read, so it can be
            // checked against that id.
            Assert.Equal("ZAM/2025/" + idZamowienia, zamowienie);
            Assert.Equal(0, b.getEmployeeBookings(ref xml, ref _blad));
            // Booking 101 has left the list after confirmation, while 103 stays.
            Assert.Equal(new[] { "103" }, Pola(xml, "Book", "idBookItem"));
        }

        [Fact]
        public void getPDFTicket_WritesTicketPdfWithAndWithoutLayout()
        {
            string plik = Path.Combine(_katalog, "bilet.pdf"), plikL = Path.Combine(_katalog, "bilet-layout.pdf");
            Biblioteka b = Nowa();

            Assert.Equal(0, b.getPDFTicket(5001, plik, ref _blad));
            Assert.Equal(0, b.getPDFTicketWithLayout(5003, 2, plikL, ref _blad));

            // The bytes are read as ASCII only to search for markers: the PDF header, the ticket
            // number and the end-of-file trailer.
            string pdf = Encoding.ASCII.GetString(File.ReadAllBytes(plik));
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("BIL-5001", pdf);
            Assert.Contains("%%EOF", pdf);
            string pdfL = Encoding.ASCII.GetString(File.ReadAllBytes(plikL));
            Assert.Contains("BIL-5003", pdfL);
            // The layout number passed above must appear in the file written with a layout.
            Assert.Contains("Layout 2", pdfL);
        }

        [Fact]
        public void getRootEvents_SubEvents_SubEvent_ReturnTheCalendar()
        {
            string root = string.Empty, sub = string.Empty, jedno = string.Empty;
            Biblioteka b = Nowa();

            Assert.Equal(0, b.getRootEvents(ref root, ref _blad));
            Assert.Equal(0, b.getSubEvents(1, ref sub, ref _blad));
            Assert.Equal(0, b.getSubEvent(21, ref jedno, ref _blad));

            Assert.Equal(new[] { "1", "2" }, Pola(root, "RootEvent", "idRootEvent"));
            Assert.Equal(new[] { "Mecz 1 kolejka", "Mecz 2 kolejka" }, Pola(sub, "SubEvent", "name"));
            Assert.Contains("<name>Koncert plenerowy</name>", jedno);
            // Three calls leave three logouts and no open session, so each call logs in and out on
            // its own.
            Assert.Equal("{\"sessions\":0,\"logouts\":3}", StanSerwisu());
        }

        [Fact]
        public void stornOrderTicket_CancelsTicketSoItsPdfIsRefused()
        {
            Biblioteka b = Nowa();

            Assert.Equal(0, b.stornOrderTicket("BIL-5003", "zwrot", ref _blad));
            // errorCode holds the service's code on the object after each call; it is 0 after a
            // successful storno.
            Assert.Equal(0, b.errorCode);

            // The cancelled ticket makes getPDFTicket return -1, with service code 41 and its text
            // kept in errorDesc.
            Assert.Equal(-1, b.getPDFTicket(5003, Path.Combine(_katalog, "x.pdf"), ref _blad));
            Assert.Equal(41, b.errorCode);
            Assert.Equal("Ticket BIL-5003 is cancelled", b.errorDesc);
        }

        [Fact]
        public void stornOrder_CancelsOrderAndSecondStornoGivesServiceError()
        {
            Biblioteka b = Nowa();

            Assert.Equal(0, b.stornOrder("ZAM/2025/1003", "odwołane", ref _blad));
            Assert.Equal(0, b.errorCode);
            // The second storno still returns 0, so the service's refusal shows only through
            // errorCode 43 and errorDesc.
            Assert.Equal(0, b.stornOrder("ZAM/2025/1003", "odwołane", ref _blad));
            Assert.Equal(43, b.errorCode);
            Assert.Equal("Order ZAM/2025/1003 is already cancelled", b.errorDesc);
        }

        [Fact]
        public void getCustomerOrders_And_getOrder_GiveServiceXml()
        {
            string zamowienia = string.Empty, zamowienie = string.Empty;
            Biblioteka b = Nowa();

            Assert.Equal(0, b.getCustomerOrders(1, ref zamowienia, ref _blad));
            Assert.Equal(0, b.getOrder(1003, ref zamowienie, ref _blad));

            // Unlike the Book XML, these responses keep the service namespace, so every element
            // name must be qualified with it.
            XNamespace t = "http://types.webservices.ticketing.vendor.example/xsd";
            Assert.Equal(new[] { "ZAM/2025/1001", "ZAM/2025/1002" }, XDocument.Parse(zamowienia).Root.Elements(t + "response").Select(e => (string)e.Element(t + "orderNumber")));
            Assert.Equal("BIL-5004", (string)XDocument.Parse(zamowienie).Root.Element(t + "response").Element(t + "orderItems").Element(t + "ticketNumber"));
        }

        [Fact]
        public void getCustomerTicketNumber_FindsOrderAndTicketOfItem()
        {
            string zamowienie = string.Empty, bilet = string.Empty;

            // Item 5003 belongs to the customer's second order; only one login and logout happen
            // for the lookup.
            Assert.Equal(0, Nowa().getCustomerTicketNumber(1, 5003, ref zamowienie, ref bilet, ref _blad));

            Assert.Equal("ZAM/2025/1002", zamowienie);
            Assert.Equal("BIL-5003", bilet);
            Assert.Equal("{\"sessions\":0,\"logouts\":1}", StanSerwisu());
            // an item that is not the first of its order (order 1001: 5001, 5002)
            Assert.Equal(0, Nowa().getCustomerTicketNumber(1, 5002, ref zamowienie, ref bilet, ref _blad));
            Assert.Equal("ZAM/2025/1001", zamowienie);
            Assert.Equal("BIL-5002", bilet);
        }

        [Fact]
        public void ConvertToAndFromBase64String_RoundTrip()
        {
            string b64 = string.Empty, tekst = string.Empty;
            Biblioteka b = new Biblioteka();

            // No service call is made, so an object without connection settings is enough.
            Assert.Equal(0, b.ConvertToBase64String("BIL-5001", ref b64, ref _blad));
            Assert.Equal("QklMLTUwMDE=", b64);
            Assert.Equal(0, b.ConvertFromBase64String(b64, ref tekst, ref _blad));
            Assert.Equal("BIL-5001", tekst);
            // Non-ASCII text also round-trips, so both directions use an encoding that covers
            // these characters.
            Assert.Equal(0, b.ConvertToBase64String("Żółć ęą", ref b64, ref _blad));
            Assert.Equal(0, b.ConvertFromBase64String(b64, ref tekst, ref _blad));
            Assert.Equal("Żółć ęą", tekst);
            // Input that is not valid Base64 gives -1 instead of an exception escaping the call.
            Assert.Equal(-1, b.ConvertFromBase64String("nie*base64", ref tekst, ref _blad));
        }

        [Fact]
        public void WersjaBiblioteki_Is1000()
        {
            Assert.Equal("1.0.0.0", new Biblioteka().WersjaBiblioteki());
        }

        [Fact]
        public void WrongCashierPassword_EndsInServiceErrorCodeAndText()
        {
            string xml = string.Empty;
            Biblioteka b = Nowa("zle-haslo");

            // A rejected login returns -1 and puts the same service message into errorDesc and the
            // by-ref error text, with code 3 in errorCode; the xml stays empty.
            Assert.Equal(-1, b.getEmployeeBookings(ref xml, ref _blad));

            Assert.Equal(3, b.errorCode);
            Assert.Equal("Invalid cashier login or password", b.errorDesc);
            Assert.Equal("Invalid cashier login or password", _blad);
            Assert.Equal(string.Empty, xml);

            // the same object works once the password is right (the old error is not carried over)
            b.cashierPassword = "tajne1";
            Assert.Equal(0, b.getEmployeeBookings(ref xml, ref _blad));
            // The successful call sets errorCode back to 0 on the same object.
            Assert.Equal(0, b.errorCode);
        }
    }
}
