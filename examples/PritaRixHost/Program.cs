// Example: does what the point-of-sale program does through COM with PritaRix.PritaRix — sets the service
// address and the company/cashier accounts, lists the employee bookings, confirms the first one and saves its
// ticket as a PDF file.
// Usage: mono PritaRixHost.exe [service URL, default http://127.0.0.1:18004/services/EnterWebService.EnterWebServiceHttpSoap11Endpoint/] [PDF file, default bilet.pdf]
// (start the service stand-in first: stubs/ticketing/start.sh; its accounts are kasa/haslo-firmy, company 7, cashier jan/tajne1)
using System;
using System.Xml;
using PritaRix;

namespace PritaRixHost
{
    class Program
    {
        static int Main(string[] args)
        {
            IPritaRix bilety = new PritaRix.PritaRix();
            bilety.Ws_Adres_WebService = args.Length > 0 ? args[0] : "http://127.0.0.1:18004/services/EnterWebService.EnterWebServiceHttpSoap11Endpoint/";
            bilety.Ws_Firma_Uzytkownik = "kasa";
            bilety.WS_Firma_Haslo = "haslo-firmy";
            bilety.Ws_Firma_Id_Firmy = 7;
            bilety.cashierLogin = "jan";
            bilety.cashierPassword = "tajne1";
            string plik = args.Length > 1 ? args[1] : "bilet.pdf";
            string xml = string.Empty, blad = string.Empty;

            Console.WriteLine("PritaRix " + bilety.WersjaBiblioteki());
            int wynik = bilety.getEmployeeBookings(ref xml, ref blad);
            Console.WriteLine("getEmployeeBookings: " + wynik + " " + blad + Environment.NewLine + xml);
            if (wynik != 0) return 1;

            XmlDocument rezerwacje = new XmlDocument();
            rezerwacje.LoadXml(xml);
            XmlNode id = rezerwacje.SelectSingleNode("/ServiceArrayResponse/Book/idBookItem");
            if (id == null) { Console.WriteLine("no bookings to confirm"); return 0; }

            wynik = bilety.confirmBooking(int.Parse(id.InnerText), ref xml, ref blad);
            Console.WriteLine("confirmBooking: " + wynik + " " + blad + Environment.NewLine + xml);
            if (wynik != 0 || bilety.errorCode != 0) return 1;

            XmlDocument potwierdzenie = new XmlDocument();
            potwierdzenie.LoadXml(xml);
            int pozycja = int.Parse(potwierdzenie.SelectSingleNode("/ServiceArrayResponse/Book/orderItemId").InnerText);
            wynik = bilety.getPDFTicket(pozycja, plik, ref blad);
            Console.WriteLine("getPDFTicket: " + wynik + (wynik == 0 ? " " + plik : " " + blad));
            return wynik == 0 ? 0 : 1;
        }
    }
}
