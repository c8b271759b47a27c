/*
 * Runs both exports of POS.Sklep.COM.Export against a shop server on 127.0.0.1. Each export writes
 * a binary file, which Uzytki.DeserializujBin reads back into a DataSet to compare with the
 * server's data in dane/baza.xml. The constructor runs start.sh before every test, and each test
 * instance writes into its own temporary folder. A third test points the export at an address
 * where nothing listens and checks the error number and that no file is left behind.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using POS;
using POS.Sklep.COM;
using Xunit;

namespace Synenia.Tests.PosSklep
{
    // S1-S2: POS.Sklep.COM.Export against the shop server stand-in (stubs/pos-server, tcp://127.0.0.1:8881/POSSerwer).
    public class ExportTests
    {
        /// <summary>
        /// CallerFilePath supplies this source file's path at compile time, so the folder is found
        /// in the source tree three levels up, not in the build output.
        /// </summary>
        private static readonly string KatalogStubu = Path.GetFullPath(Path.Combine(KatalogTestu(), "../../../stubs/pos-server"));
        /// <summary>
        /// xunit creates a new instance for each test, so every test gets its own folder named by a
        /// new GUID.
        /// </summary>
        private readonly string _katalog = Path.Combine(Path.GetTempPath(), "possklep-" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            // start.sh is idempotent: returns at once when the server already listens (CI starts it before the tests).
            Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(KatalogStubu, "start.sh") + "\"") { UseShellExecute = false });
            p.WaitForExit();
            // A non-zero exit of start.sh fails the test before any export is attempted.
            Assert.Equal(0, p.ExitCode);
        }

        private static string KatalogTestu([CallerFilePath] string plik = null)
        {
            return Path.GetDirectoryName(plik);
        }

        private static DataSet DaneSerwera()
        {
            DataSet baza = new DataSet();
            // ReadSchema takes the column types from the file, so ItemArray values are compared as
            // typed values.
            baza.ReadXml(Path.Combine(KatalogStubu, "dane/baza.xml"), XmlReadMode.ReadSchema);
            return baza;
        }

        private static void PorownajTabele(DataTable oczekiwana, DataTable pobrana)
        {
            Assert.NotNull(pobrana);
            // Column names must match in the same order, and then the rows are compared value by
            // value in row order.
            Assert.Equal(oczekiwana.Columns.Cast<DataColumn>().Select(c => c.ColumnName), pobrana.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(oczekiwana.Rows.Count, pobrana.Rows.Count);
            for (int i = 0; i < oczekiwana.Rows.Count; i++)
                Assert.Equal(oczekiwana.Rows[i].ItemArray, pobrana.Rows[i].ItemArray);
        }

        [Fact]
        public void BTCExport_WritesWholeDatabaseOfServer()
        {
            string sciezka = Path.Combine(_katalog, "BTC.bin");
            int nrBledu;
            string k1, k2;

            new Export().BTCExport("127.0.0.1", sciezka, out nrBledu, out k1, out k2);

            Assert.Equal(0, nrBledu);
            DataSet oczekiwana = DaneSerwera();
            DataSet pobrana = (DataSet)Uzytki.DeserializujBin(sciezka);
            Assert.Equal(oczekiwana.Tables.Count, pobrana.Tables.Count);
            foreach (DataTable tabela in oczekiwana.Tables)
                PorownajTabele(tabela, pobrana.Tables[tabela.TableName]);
        }

        [Fact]
        public void BKExport_WritesConfigurationTablesOnly()
        {
            string sciezka = Path.Combine(_katalog, "BK.bin");
            int nrBledu;
            string k1, k2;

            new Export().BKExport("127.0.0.1", sciezka, out nrBledu, out k1, out k2);

            Assert.Equal(0, nrBledu);
            DataSet oczekiwana = DaneSerwera();
            DataSet pobrana = (DataSet)Uzytki.DeserializujBin(sciezka);
            // The names are sorted before comparing, so their order in the file does not matter; a
            // table beyond these two fails the test.
            Assert.Equal(new[] { "Konfiguracja", "Stanowiska" }, pobrana.Tables.Cast<DataTable>().Select(t => t.TableName).OrderBy(n => n));
            PorownajTabele(oczekiwana.Tables["Konfiguracja"], pobrana.Tables["Konfiguracja"]);
            PorownajTabele(oczekiwana.Tables["Stanowiska"], pobrana.Tables["Stanowiska"]);
        }

        [Fact]
        public void Export_UnreachableServer_GivesErrorNumber54002AndNoFile()
        {
            // nothing listens on 127.0.0.2:8881 (the stand-in binds 127.0.0.1 only)
            string sciezka = Path.Combine(_katalog, "BTC.bin");
            int nrBledu;
            string k1, k2;

            int wynik = new Export().BTCExport("127.0.0.2", sciezka, out nrBledu, out k1, out k2);

            // The method returns 0 even here; the failure shows only in nrBledu and in the text
            // k2.
            Assert.Equal(0, wynik);
            Assert.Equal(54002, nrBledu);
            Assert.NotEmpty(k2);
            Assert.False(File.Exists(sciezka));
        }
    }
}
