using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class PelroRoTests : IClassFixture<ScaleFixture>
    {
        readonly ScaleFixture _Scales;

        public PelroRoTests(ScaleFixture scales)
        {
            _Scales = scales;
        }

        // The run's three files (devices, references with a wrong line, articles) for the scale at address.
        static string[] Files(string dir, string address)
        {
            string devices = Path.Combine(dir, "devices.xml"), refs = Path.Combine(dir, "refs.txt"), articles = Path.Combine(dir, "articles.txt");
            File.WriteAllText(devices, "<Devices><Device><ID>1</ID><Model>SMTCP</Model><Address>" + address + "</Address><OnLine>true</OnLine><DeleteBlankLine>false</DeleteBlankLine><Description>Waga 1</Description><Interface>TCP</Interface></Device></Devices>");
            Encoding cp1250 = Encoding.GetEncoding("windows-1250");
            File.WriteAllText(refs, "12345678042\r\n00000001007\r\nBAD\r\n", cp1250);
            File.WriteAllText(articles, "12345678" + "Ser żółty".PadRight(40) + "0000012.50\r\n" + "99999999" + "Brak referencji".PadRight(40) + "0000001.00\r\n", cp1250);
            return new[] { devices, refs, articles };
        }

        // Y5: a PelroRo import joins references (PLU numbers) with articles (names, prices); only the
        // referenced articles with a name and a price become PLUs.
        [Fact]
        public void Import_joins_references_and_articles_into_plus()
        {
            YapDataInterfaceController c = new YapDataInterfaceController(new YapArgs { DaneTyp = "PelroRo_V1", ARGS = Files(YapDriverRun.TempDir("pelroro"), "127.0.0.6") });
            c.Import();
            IYapPelroRo_File f = (IYapPelroRo_File)c.DataControler.DaneObiekt;

            Assert.Equal("127.0.0.6", Assert.Single(f.DeviceList).Address);
            IYapPelroRo_PLU p = Assert.Single(f.PLUList);
            Assert.Equal(42, p.PLUCode);
            Assert.Equal("Ser żółty", p.Name.Trim());
            Assert.Equal("0000012.50", p.Price);
        }

        // Y5: a PelroRo run as its users start it: the Polish culture, and the program's .config (here with
        // EmailSendStatus True and administrators of this test). The price 12.50 lands on the scale (BCD
        // 00001250, not 1250.00), and the report of the run (its references have a wrong line) is mailed to both
        // administrators through the SMTP sink on 127.0.0.1:2525.
        [Fact]
        public void Run_puts_the_price_on_the_scale_and_mails_the_report_the_config_asks_for()
        {
            string dir = YapDriverRun.TempDir("pelroro_run"), bin = Path.GetDirectoryName(typeof(YapDataInterfaceController).Assembly.Location);
            string admin = "admin" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@localhost";
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(bin, "YapNetDriverApp.exe.config"));
            foreach (string[] s in new[] { new[] { "EmailSendStatus", "True" }, new[] { "Admin1_EmailAddress", admin }, new[] { "Admin2_EmailAddress", "second-" + admin }, new[] { "DataType", "0" } })
                config.SelectSingleNode("//setting[@name='" + s[0] + "']/value").InnerText = s[1];
            config.Save(Path.Combine(dir, "YapNetDriverApp.exe.config"));
            File.Copy(Path.Combine(bin, "YapNetDriverApp.exe"), Path.Combine(dir, "YapNetDriverApp.exe"));
            // Mono reads settings from the .config of the domain's entry assembly: the program's own start
            // (ended by DataType 0 before its licence check) makes that YapNetDriverApp.exe, then the run goes on.
            AppDomain domain = AppDomain.CreateDomain("PelroRo", null, new AppDomainSetup { ApplicationBase = bin });
            domain.ExecuteAssembly(Path.Combine(dir, "YapNetDriverApp.exe"));
            domain.SetData("ARGS", Files(dir, "127.0.0.20"));
            domain.DoCallBack(Run);

            Assert.Contains("00001250", _Scales.Records("127.0.0.20"));
            string[] mails = Directory.GetFiles("/tmp/smtp-sink/mail", "*.eml").Select(File.ReadAllText).Where(m => m.Contains(admin)).ToArray();
            Assert.Equal(2, mails.Length);
            Assert.Contains(mails, m => m.Contains("X-Sink-To: " + admin));
            Assert.Contains(mails, m => m.Contains("X-Sink-To: second-" + admin));
        }

        static void Run()
        {
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("pl-PL");
            YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.PelroRo_V1, YapDataActionTypes.Write, "", new YapArgs { ARGS = (string[])AppDomain.CurrentDomain.GetData("ARGS") }), "DataImport");
        }
    }
}
