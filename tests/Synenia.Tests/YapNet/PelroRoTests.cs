using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class PelroRoTests
    {
        static YapDataInterfaceController Import(out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), "pelroro_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string devices = Path.Combine(dir, "devices.xml"), refs = Path.Combine(dir, "refs.txt"), articles = Path.Combine(dir, "articles.txt");
            File.WriteAllText(devices, "<Devices><Device><ID>1</ID><Model>SMTCP</Model><Address>127.0.0.6</Address><OnLine>true</OnLine><DeleteBlankLine>false</DeleteBlankLine><Description>Waga 1</Description><Interface>TCP</Interface></Device></Devices>");
            Encoding cp1250 = Encoding.GetEncoding("windows-1250");
            File.WriteAllText(refs, "12345678042\r\n00000001007\r\nBAD\r\n", cp1250);
            File.WriteAllText(articles, "12345678" + "Ser żółty".PadRight(40) + "0000012.50\r\n" + "99999999" + "Brak referencji".PadRight(40) + "0000001.00\r\n", cp1250);

            YapDataInterfaceController c = new YapDataInterfaceController(new YapArgs { DaneTyp = "PelroRo_V1", ARGS = new[] { devices, refs, articles } });
            c.Import();
            return c;
        }

        // Y5: a PelroRo import joins references (PLU numbers) with articles (names, prices); only the
        // referenced articles with a name and a price become PLUs.
        [Fact]
        public void Import_joins_references_and_articles_into_plus()
        {
            string dir;
            IYapPelroRo_File f = (IYapPelroRo_File)Import(out dir).DataControler.DaneObiekt;

            Assert.Equal("127.0.0.6", Assert.Single(f.DeviceList).Address);
            IYapPelroRo_PLU p = Assert.Single(f.PLUList);
            Assert.Equal(42, p.PLUCode);
            Assert.Equal("Ser żółty", p.Name.Trim());
            Assert.Equal("0000012.50", p.Price);
        }

        // Y5: the transfer report of a PelroRo run with errors is mailed to both administrators (SMTP sink on 127.0.0.1:2525).
        [Fact]
        public void Report_with_errors_is_mailed_to_the_administrators()
        {
            object settings = typeof(YapDataInterfaceController).Assembly.GetType("Synenia.Driver.YapDataInterface.DataObjects.PelroRo.YapPelroRo").GetProperty("Default").GetValue(null);
            System.Configuration.SettingsBase s = (System.Configuration.SettingsBase)settings;
            string admin = "admin" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@localhost";
            s["SMTP_Address"] = "127.0.0.1";
            s["SMTP_Port"] = "2525";
            s["Sender_EmailAddress"] = "yapnet@localhost";
            s["Admin1_EmailAddress"] = admin;
            s["Admin2_EmailAddress"] = "second-" + admin;
            s["EmailSendStatus"] = true;
            string dir;
            YapDataInterfaceController c = Import(out dir);
            IYapLogStatus error = (IYapLogStatus)c.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
            error.UrzadzenieID = "127.0.0.6";
            error.UrzadzenieNazwa = "Waga 1";
            error.BladID = 301;
            error.BladOpis = "Brak połączenia";

            c.LogStatusGeneruj(new List<IYapLogStatus> { error });

            string[] mails = Directory.GetFiles("/tmp/smtp-sink/mail", "*.eml").Select(File.ReadAllText).Where(m => m.Contains(admin)).ToArray();
            Assert.Equal(2, mails.Length);
            Assert.Contains(mails, m => m.Contains("X-Sink-To: " + admin));
            Assert.Contains(mails, m => m.Contains("X-Sink-To: second-" + admin));
        }
    }
}
