/*
 * Drives PePTerminalDLL through the XML string that Param builds, checking the integer result (0
 * when approved, 1 when declined or failed), the status text and the returned transaction XML.
 * Every test uses its own terminal id, so sales, reversals and end-of-day on one test's terminal
 * never show up in another test's report. The constructor loads the native bridge before each
 * test, and the collection attribute keeps tests of the same collection from running in parallel.
 */
using System;
using System.Xml.Linq;
using PePTerminalNet;
using Xunit;

namespace Synenia.Tests.PePTerminal
{
    /// <summary>
    /// PePTerminalDLL as the point-of-sale host calls it (XML PEP_PARAMETRY), against the native
    /// PosBridge stand-in (stubs/posbridge, libPosBridge.so beside QuaraNor.dll). Each test uses its own
    /// terminal id, so each has its own day of transactions on the stand-in.
    /// </summary>
    [Collection("PosBridge")]
    public class PePTerminalDLLTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Load runs before every test in this
        /// class.
        /// </summary>
        public PePTerminalDLLTests() { NativeBridge.Load(); }

        /// <summary>
        /// Optional elements vanish when their argument is null, since XElement ignores null
        /// content; for example Param("T1", "700", stan: "5") yields TERMINAL_ADRES, TERMINAL_ID,
        /// MID, AMOUNT, TYTUL_PLATNOSCI, ID_PLATNOSCI_REV and LOG_FOLDER but no MERCHANT_PROFILE.
        /// </summary>
        private static string Param(string tid, string amount = null, string profile = null, string stan = null, string address = "127.0.0.1")
        {
            return new XElement("PEP_PARAMETRY",
                new XElement("TERMINAL_ADRES", address),
                new XElement("TERMINAL_ID", tid),
                new XElement("MID", "M001"),
                amount == null ? null : new XElement("AMOUNT", amount),
                new XElement("TYTUL_PLATNOSCI", "Paragon 1"),
                profile == null ? null : new XElement("MERCHANT_PROFILE", profile),
                stan == null ? null : new XElement("ID_PLATNOSCI_REV", stan),
                new XElement("LOG_FOLDER", System.IO.Path.GetTempPath())).ToString();
        }

        /// <summary>
        /// Asserts the sale is approved and returns the STAN from TrxDetails, which the reversal
        /// test passes back as ID_PLATNOSCI_REV; profile lets report tests put a sale on profile 1.
        /// </summary>
        private static string Sale(PePTerminalDLL pep, string tid, string amount, string profile = null)
        {
            Assert.Equal(0, pep.SALE_2(Param(tid, amount, profile), out _, out string data, out string msg));
            return XElement.Parse(data).Element("TrxDetails").Element("STAN").Value;
        }

        [Fact]
        public void TestConn_TerminalAnswersWithItsTid()
        {
            Assert.Equal(0, new PePTerminalDLL().TEST_CONN_2(Param("T2000001"), out string msg));
        }

        [Fact]
        public void TestConn_UnreachableTerminal_EndsInError()
        {
            // No terminal answers at this address, so the call must end with 1 and a connection
            // error message.
            Assert.Equal(1, new PePTerminalDLL().TEST_CONN_2(Param("T2000002", address: "192.0.2.10"), out string msg));
            Assert.Contains("Błąd połaczenia z terminalem", msg);
        }

        [Fact]
        public void Sale_ApprovedWithTransactionData()
        {
            var pep = new PePTerminalDLL();
            Assert.Equal(0, pep.SALE_2(Param("T3000001", "1250"), out string stat, out string data, out string msg));
            var trx = XElement.Parse(data).Element("TrxDetails");
            Assert.Equal("SELL", trx.Element("trx_type").Value);
            Assert.Equal("1250", trx.Element("amount").Value);
            // a second sale on the same form runs on a new bridge, which must be connected again
            using (var form = new PePTerminalF("T3000001", "127.0.0.1"))
                for (int i = 0; i < 2; i++)
                {
                    // Two passes on one form, disposed after the loop; each status is compared
                    // through its ToString name.
                    form.SALE(100, "Paragon 1", out var st, out _, 0, "M001", null);
                    Assert.Equal("TRANSAKCJA_ZAAKCEPTOWANA", st.ToString());
                }
        }

        [Fact]
        public void Sale_AboveAvailableFunds_IsDeclined()
        {
            // The terminal refuses this amount for T3000002, so the result is 1 and the status
            // text names the reason.
            Assert.Equal(1, new PePTerminalDLL().SALE_2(Param("T3000002", "250000"), out string stat, out string data, out string msg));
            Assert.Equal("UNSUFFIFCIENT_FUNDS", stat);
        }

        [Fact]
        public void Reversal_OfKnownTransactionOnly()
        {
            var pep = new PePTerminalDLL();
            string stan = Sale(pep, "T4000001", "700");
            // The STAN of the earlier sale identifies the transaction to reverse, with the same
            // amount.
            Assert.Equal(0, pep.REVERSAL_2(Param("T4000001", "700", stan: stan), out _, out string data, out _));
            Assert.Equal("REVERSAL", XElement.Parse(data).Element("TrxDetails").Element("trx_type").Value);
            // the same transaction cannot be reversed twice
            Assert.Equal(1, pep.REVERSAL_2(Param("T4000001", "700", stan: stan), out string stat, out _, out _));
            // The repeat is told apart by its status text, not only by the return code.
            Assert.Equal("REJECTED_INCORRECT_DATA", stat);
        }

        [Fact]
        public void Refund_Approved()
        {
            Assert.Equal(0, new PePTerminalDLL().REFUND_2(Param("T5000001", "300"), out _, out string data, out _));
            Assert.Equal("REFUND", XElement.Parse(data).Element("TrxDetails").Element("trx_type").Value);
        }

        [Fact]
        public void Report_ListsTheDaysTransactionsOfBothProfiles()
        {
            var pep = new PePTerminalDLL();
            // Its result is ignored; the call only clears earlier transactions of T6000001 so the
            // report below counts exactly the two sales.
            pep.END_OF_DAY_2(Param("T6000001"), out _, out _);   // a new day on the terminal
            Sale(pep, "T6000001", "100");
            Sale(pep, "T6000001", "200", "1");
            Assert.Equal(0, pep.REPORT_2(Param("T6000001"), out _, out string data, out string msg));
            var report = XElement.Parse(data).Element("RaportEOD");
            // One sale on the default profile and one on profile 1 give IloscPozycji 2, showing
            // the report covers both.
            Assert.Equal("2", report.Element("IloscPozycji").Value);
        }

        [Fact]
        public void EndOfDay_ClosesBothProfilesAndClearsTheDay()
        {
            var pep = new PePTerminalDLL();
            Sale(pep, "T7000001", "100");
            Sale(pep, "T7000001", "200", "1");
            Assert.Equal(0, pep.END_OF_DAY_2(Param("T7000001"), out _, out string msg));
            Assert.Equal(0, pep.REPORT_2(Param("T7000001"), out _, out string data, out _));
            // After end of day the report still returns 0, but its data is an empty string rather
            // than an empty report element.
            Assert.Equal("", data);
        }

        [Fact]
        public void Log_WritesFromTwoThreadsAllReachTheFile()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pep-log-" + Guid.NewGuid().ToString("N"));
            // LOG is reached by reflection and Write is invoked with a null target as a static
            // method; renaming it breaks this test at run time, not at compile time.
            var write = typeof(PePTerminalDLL).Assembly.GetType("PePTerminalNet.LOG").GetMethod("Write");
            Action writes = () => { for (int i = 0; i < 500; i++) write.Invoke(null, new object[] { folder, "wpis" }); };
            // The task and the calling thread each write 500 lines at the same time; exactly 1000
            // lines means no write was lost or merged.
            var other = System.Threading.Tasks.Task.Run(writes);
            writes();
            other.Wait();
            // Searches subfolders too, because the file's place below the folder is left to Write;
            // the first match is read.
            string file = System.IO.Directory.GetFiles(folder, "*.txt", System.IO.SearchOption.AllDirectories)[0];
            Assert.Equal(1000, System.IO.File.ReadAllLines(file).Length);
        }
    }
}
