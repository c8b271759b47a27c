using System;
using System.Collections;
using System.Data;
using System.Linq;
using Synenia.YapLogDB;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class YapLogDBTests
    {
        // Y8: a device error row lands in the SQLite log and shows in the device status with its command name;
        // clearing the device's status removes it.
        [Fact]
        public void Device_log_row_shows_in_status_and_is_cleared_per_device()
        {
            YapLogDBController db = new YapLogDBController();
            db.TabelaTypyAktualizuj("Tb_CommandTyp", new Hashtable { { 1, "Write" }, { 2, "Read" } });
            db.StatusUrzadzenieSkasuj("127.0.0.9");

            db.LogUrzadzenieDodaj(DateTime.Now, "127.0.0.9", "Waga 9", "plu.xml", 1, 0, 1, 3, 301, "Brak połączenia", 2);

            DataRow row = db.StatusLog.Tables["DeviceLog"].Rows.Cast<DataRow>().Single(r => (string)r["UrzadzenieId"] == "127.0.0.9");
            Assert.Equal("Write", row["PolecenieOpis"]);
            Assert.Equal("plu.xml", row["PlikOpis"]);
            Assert.Equal(2L, Convert.ToInt64(row["Pozycja"]));

            db.StatusUrzadzenieSkasuj("127.0.0.9");
            Assert.DoesNotContain(db.StatusLog.Tables["DeviceLog"].Rows.Cast<DataRow>(), r => (string)r["UrzadzenieId"] == "127.0.0.9");
        }
    }
}
