/*
 * Drives a payment terminal through the PePTerminal library in a fixed order: version, connection
 * test, sale, reversal of that sale, refund, report and end of day. It prints each return code,
 * status and message. Every call gets its settings as one PEP_PARAMETRY XML string built by
 * Parametry. The run stops early only when the connection test fails.
 */
using System;
using PePTerminalNet;

namespace PePTerminalHost
{
    /// <summary>
    /// The point-of-sale program's side: one PePTerminalDLL object, each operation with its XML
    /// PEP_PARAMETRY, results printed as the host would store them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// AMOUNT and ID_PLATNOSCI_REV are written only when their argument is not null, so only
        /// the payment calls carry them. Values are inserted as given.
        /// </summary>
        static string Parametry(string tid, string adres, string amount = null, string rev = null)
        {
            return "<PEP_PARAMETRY>" +
                   $"<TERMINAL_ADRES>{adres}</TERMINAL_ADRES><TERMINAL_ID>{tid}</TERMINAL_ID><MID>M001</MID>" +
                   (amount == null ? "" : $"<AMOUNT>{amount}</AMOUNT>") +
                   (rev == null ? "" : $"<ID_PLATNOSCI_REV>{rev}</ID_PLATNOSCI_REV>") +
                   $"<ID_DOK_SPRZ>FV/1/2024</ID_DOK_SPRZ><TYTUL_PLATNOSCI>Paragon</TYTUL_PLATNOSCI><LOG_FOLDER>{System.IO.Path.GetTempPath()}</LOG_FOLDER>" +
                   "</PEP_PARAMETRY>";
        }

        /// <summary>
        /// Runs Main in a single-threaded apartment, the thread model that apartment-threaded COM
        /// objects expect.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            string tid = args.Length > 0 ? args[0] : "00000001";
            string adres = args.Length > 1 ? args[1] : "127.0.0.1";
            IPePTerminal pep = new PePTerminalDLL();

            Console.WriteLine("Wersja: " + pep.Wersja());
            // Any nonzero code ends the run with exit code 1 before any payment call is made.
            int rc = pep.TEST_CONN_2(Parametry(tid, adres), out string komunikat);
            Console.WriteLine($"TEST_CONN_2: {rc} {komunikat}");
            if (rc != 0) return 1;

            rc = pep.SALE_2(Parametry(tid, adres, "1999"), out string stat, out string dane, out komunikat);
            Console.WriteLine($"SALE_2: {rc} {stat} {komunikat}\n{dane}");
            // STAN from the sale's TrxDetails is passed below as ID_PLATNOSCI_REV so the reversal
            // refers to that sale. A failed sale sends "0", and a response without TrxDetails or
            // STAN throws here.
            string stan = rc == 0 ? System.Xml.Linq.XElement.Parse(dane).Element("TrxDetails").Element("STAN").Value : "0";

            rc = pep.REVERSAL_2(Parametry(tid, adres, "1999", stan), out stat, out dane, out komunikat);
            Console.WriteLine($"REVERSAL_2: {rc} {stat} {komunikat}");

            rc = pep.REFUND_2(Parametry(tid, adres, "500"), out stat, out dane, out komunikat);
            Console.WriteLine($"REFUND_2: {rc} {stat} {komunikat}");

            rc = pep.REPORT_2(Parametry(tid, adres), out stat, out dane, out komunikat);
            Console.WriteLine($"REPORT_2: {rc} {stat} {komunikat}\n{dane}");

            rc = pep.END_OF_DAY_2(Parametry(tid, adres), out stat, out komunikat);
            Console.WriteLine($"END_OF_DAY_2: {rc} {stat} {komunikat}");
            // The exit code is END_OF_DAY_2's return code; failures of the earlier payment calls
            // are printed but do not change it.
            return rc;
        }
    }
}
