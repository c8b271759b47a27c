using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests.YapNet
{
    // Device runs behind the licence check, against the scale emulator on 127.0.0.20/.21.
    public class YapDeviceRunTests : IClassFixture<ScaleFixture>
    {
        readonly ScaleFixture _Scales;

        public YapDeviceRunTests(ScaleFixture scales)
        {
            _Scales = scales;
        }

        static string Device(string ip, string model = "SMTCP")
        {
            return "<Devices><Device><Ip>" + ip + "</Ip><Model>" + model + "</Model><Interface>TCP</Interface><Firmware></Firmware><Name>Waga</Name><Manufacturer>Digi</Manufacturer><GUID>1</GUID><TCPPort>" + (2000 + int.Parse(ip.Split('.')[3])) + "</TCPPort></Device></Devices>";
        }

        const string Plu = "<Plu><PluNr>101</PluNr><IsWeighted>1</IsWeighted><Label1Format>1</Label1Format><Label2Format>0</Label2Format><BarcodeFormat>1</BarcodeFormat><EAN>2000101</EAN>" +
            "<Delete>0</Delete><Group>2</Group><Price>12.50</Price><Tare></Tare><SellByDate>3</SellByDate><SellByTime>930</SellByTime><UsedByDate>0</UsedByDate><PackedDate>0</PackedDate>" +
            "<PackedTime>0</PackedTime><Traceability>0</Traceability><Quantity>0</Quantity><QuantitySymbol>NoSymbol</QuantitySymbol>" +
            "<CommodityTexts><Item><Text>Ser zolty</Text><FontSize>S3</FontSize></Item></CommodityTexts><Ingredients><Item><Text>Mleko, sol</Text><FontSize>S3</FontSize></Item></Ingredients><SpecialMessages></SpecialMessages><Images></Images>" +
            "<ImagePcScale></ImagePcScale><HtmlFileNamePCScale></HtmlFileNamePCScale><VideoFileNamePCScale></VideoFileNamePCScale></Plu>";

        // Y2: a YapNET data file with a PLU and its texts is written to the scale.
        [Fact]
        public void YapNet_plu_file_reaches_the_scale()
        {
            string dir = YapDriverRun.TempDir("yapnet_in");
            string file = Path.Combine(dir, "PLU.xml");
            File.WriteAllText(file, "<File><Type>PLU</Type><CheckSum></CheckSum>" + Device("127.0.0.20") + "<Data>" + Plu + "</Data></File>");

            YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.YapNET, YapDataActionTypes.Write, file, new YapArgs { ARGS = new[] { "1", file } }), "DataImport");

            string records = _Scales.Records("127.0.0.20");
            Assert.Contains("Ser zolty".ToHex(), records);
            Assert.Contains("Mleko, sol".ToHex(), records);
        }

        // Y3: a YapNET read request reads each kind back from the scale into its OUT_ file beside the request: PLUs, PLU
        // texts, preset keys and their images, labels (each put on the scale by the program's own import first), and the
        // receipt buffer and play-list log that an SM5500 keeps itself.
        [Fact]
        public void YapNet_read_request_writes_its_out_file()
        {
            string dir = YapDriverRun.TempDir("yapnet_req"), image = Path.Combine(dir, "key.png");
            using (Bitmap b = new Bitmap(16, 8)) b.Save(image, ImageFormat.Png);
            string[] sent = { Plu, Texts, Keys.Replace("IMG", image), Labels };
            string[] types = { "PLU", "PLUTexts", "PresetKeys", "Label", "Image", "RTReceipt", "RTPlayList" };
            for (int i = 0; i < sent.Length; i++)
            {
                string data = Path.Combine(dir, types[i] + ".xml");
                File.WriteAllText(data, "<File><Type>" + types[i] + "</Type><CheckSum></CheckSum>" + Device("127.0.0.21") + "<Data>" + sent[i] + "</Data></File>");
                YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.YapNET, YapDataActionTypes.Write, data, new YapArgs { ARGS = new[] { "1", data } }), "DataImport");
            }
            for (int n = 1; n <= 2; n++)
            {
                byte[] receipt = Record(n, 800, 10, 76 + n);
                receipt[208] = 0x0C; // an empty item name ends the name lines
                Smtcp.SmScale.Store("127.0.0.21", 109, receipt);
                byte[] log = Record(n, 62, 6, 1);
                System.Text.Encoding.ASCII.GetBytes("promo" + n + ".mp4").CopyTo(log, 10);
                Smtcp.SmScale.Store("127.0.0.21", 105, log);
            }
            foreach (string type in types)
            {
                string req = Path.Combine(dir, "REQ_" + type + ".xml");
                File.WriteAllText(req, "<File><Type>" + type + "</Type>" + Device("127.0.0.21", type.StartsWith("RT") ? "SM5500" : "SMTCP") + "<Data><Params></Params></Data></File>");

                YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.YapNET, YapDataActionTypes.Read, req, new YapArgs { ARGS = new[] { "2", req } }), "DataExport");

                Assert.False(File.Exists(req));
            }

            // each OUT_ file holds the values of both records of its kind
            string[][] expected = { new[] { "101", "Ser zolty" }, new[] { "<Number>81</Number>", "Przechowywac w chlodzie" }, new[] { "Klawisz 101", "Klawisz 102" },
                new[] { "<FieldName>UnitPrice</FieldName>", "<FieldName>Weight</FieldName>", "<Width>58.3", "<X>4.4" }, new[] { "<ImageNumber>101</ImageNumber>", "<ImageNumber>102</ImageNumber>" },
                new[] { "<PluNumber>77</PluNumber>", "<PluNumber>78</PluNumber>" }, new[] { "promo1.mp4", "promo2.mp4" } };
            for (int i = 0; i < types.Length; i++)
            {
                string result = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "OUT_REQ_" + types[i] + "_*")));
                Assert.All(expected[i], value => Assert.Contains(value, result));
            }
        }

        // A record as the scale keeps it: BCD number, length, and one little-endian value at a given place.
        static byte[] Record(int number, int length, int at, int value)
        {
            byte[] record = new byte[length];
            record[3] = (byte)number;
            record[4] = (byte)(length >> 8);
            record[5] = (byte)length;
            record[at] = (byte)value;
            return record;
        }

        // Two preset keys (PLU 101 and 102), each with the image at IMG, and two labels (F1 with the unit price, F2 with the weight),
        // sized in decimal millimetres.
        static readonly string Keys = string.Concat(new[] { "101", "102" }.Select(plu => "<Item><Number>" + plu.Substring(2) + "</Number><KeySwitch>" + plu +
            "</KeySwitch><Status>0</Status><CSize>0</CSize><Name>Klawisz " + plu + "</Name><RefererToFile>0</RefererToFile><ButtonWidth>1</ButtonWidth><ButtonHeight>1</ButtonHeight>" +
            "<SystemFile></SystemFile><Border>0</Border><ImageNumber>0</ImageNumber><ImageFile>IMG</ImageFile><DisplayNumber>0</DisplayNumber><PositionX>1</PositionX>" +
            "<PositionY>1</PositionY><PageNumber>1</PageNumber><PresetType>0</PresetType><GroupNumber>1</GroupNumber></Item>"));

        static readonly string Labels = string.Concat(new[] { "F1", "F2" }.Select(label => "<Label><LabelNumber>" + label + "</LabelNumber><Width>58.5</Width><Height>40</Height><Items><Item><FieldName>" +
            (label == "F1" ? "UnitPrice" : "Weight") + "</FieldName><X>4.5</X><Y>12</Y><Width>30</Width><Height>8</Height>" +
            "<Status>PrintedAlways</Status><Angle>0</Angle><FrameBorder>0</FrameBorder><ImageNumber>0</ImageNumber><Font>S3</Font><Texts></Texts><NumberOfDigits>0</NumberOfDigits>" +
            "<Alignment>Left</Alignment></Item></Items></Label>"));

        const string Texts = "<Texts><Number>81</Number><Item><Text>Przechowywac w chlodzie</Text><Font>S3</Font></Item></Texts>";

        // A traceability file links each slaughterhouse to the number of its own country in the country list.
        [Fact]
        public void Slaughterhouse_is_linked_to_its_country()
        {
            string dir = YapDriverRun.TempDir("yapnet_trace");
            string file = Path.Combine(dir, "Traceability.xml");
            File.WriteAllText(file, "<File><Type>Traceability</Type><CheckSum></CheckSum>" + Device("127.0.0.20") + "<Data>" + Trace("1", "PL", "Rzeznia A") + Trace("2", "DE", "Rzeznia B") + "</Data></File>");

            YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.YapNET, YapDataActionTypes.Write, file, new YapArgs { ARGS = new[] { "1", file } }), "DataImport");

            string records = _Scales.Records("127.0.0.20");
            Assert.Contains("00000001002e0001" + "Rzeznia A".ToHex(), records);
            Assert.Contains("00000002002e0002" + "Rzeznia B".ToHex(), records);
        }

        // A traceability item whose animal was born, raised and slaughtered in one country.
        static string Trace(string number, string country, string slaughterhouse)
        {
            string c = "<Font>S1</Font><Text>" + country + "</Text>";
            return "<Item><Number>" + number + "</Number><BornCountry>" + c + "</BornCountry><FattenCountries></FattenCountries><SlaughterHouse><Font>S1</Font><Text>" + slaughterhouse +
                "</Text><Country>" + c + "</Country></SlaughterHouse><CuttingHalls></CuttingHalls><ReferenceCode>R" + number + "</ReferenceCode><ReferenceDate>05.03.2024</ReferenceDate>" +
                "<CountryOfOrigin>" + c + "</CountryOfOrigin><GtinNumber></GtinNumber><LinkedGTINNumber></LinkedGTINNumber><Kind>Wolowina</Kind><Category>A</Category><Type>T</Type>" +
                "<Breed><Font>S1</Font><Text>Simental</Text></Breed><LotNumber>L" + number + "</LotNumber><EarTag>PL00" + number + "</EarTag><EatDate>05.04.2024</EatDate><Weight>100</Weight>" +
                "<ContactReference></ContactReference><SupplierName></SupplierName><SupplierAddress1></SupplierAddress1><SupplierAddress2></SupplierAddress2><SupplierCode></SupplierCode></Item>";
        }

        // Y4: an SM_ETH import (Sm_Eth.ini / Wagi.ini beside the program, PLU text lines of layout T=1)
        // writes the PLU to the scale and leaves the report and the semaphore file.
        [Fact]
        public void SmEth_plu_lines_reach_the_scale_with_report()
        {
            string dir = YapDriverRun.TempDir("smeth"), exeDir = Path.GetDirectoryName(typeof(Synenia.Driver.YapDeviceDriver.YapDeviceDriverController).Assembly.Location);
            string[] ini = { Path.Combine(exeDir, "Sm_Eth.ini"), Path.Combine(exeDir, "Wagi.ini"), Path.Combine(exeDir, "Wagi_Parametry.ini") };
            File.WriteAllText(ini[0], "[Zbiory]\r\nDaneWej=" + Path.Combine(dir, "plu.txt") + "\r\nDaneWyj=" + Path.Combine(dir, "raport.txt") + "\r\nSemaforWyj=" + Path.Combine(dir, "semafor.txt") + "\r\n");
            // two scales showing the same movie
            File.WriteAllText(ini[1], "[1]\r\nAdres=127.0.0.21\r\nNazwa=Waga SM500\r\n[2]\r\nAdres=127.0.0.20\r\nNazwa=Waga SM500\r\n");
            File.WriteAllText(ini[2], "[127.0.0.21]\r\nTCPPort=2021\r\nMovieID=7\r\n[127.0.0.20]\r\nTCPPort=2020\r\nMovieID=7\r\n");
            File.WriteAllText(Path.Combine(dir, "plu.txt"), "0" + "00000202" + "3" + "Kielbasa krakowska".PadRight(29) + new string(' ', 90) + "00001999" + "0" + "01" + "00" + "20002020000000" +
                "0001" + "1" + "005" + "0000" + "0" + "000" + "0" + "000" + "0000" + "0000" + "0" + "\r\n");
            try
            {
                YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.SM_ETH, YapDataActionTypes.Write, "", new YapArgs { ARGS = new[] { "W=0", "I=0", "T=1" } }), "DataImport");
            }
            finally
            {
                foreach (string f in ini) File.Delete(f);
            }

            Assert.Contains("Kielbasa krakowska".ToHex(), _Scales.Records("127.0.0.21"));
            Assert.Contains("Kielbasa krakowska".ToHex(), _Scales.Records("127.0.0.20"));
            Assert.True(File.Exists(Path.Combine(dir, "raport.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "semafor.txt")));
        }

        // Y8: every device of a run gets its row in the SQLite device log.
        [Fact]
        public void Each_device_gets_a_row_in_the_sqlite_log()
        {
            string dir = YapDriverRun.TempDir("yapnet_log");
            string file = Path.Combine(dir, "PLU.xml");
            File.WriteAllText(file, "<File><Type>PLU</Type><CheckSum></CheckSum>" + Device("127.0.0.20").Replace("</Devices>", "") + Device("127.0.0.21").Replace("<Devices>", "") + "<Data>" + Plu + "</Data></File>");

            YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.YapNET, YapDataActionTypes.Write, file, new YapArgs { ARGS = new[] { "1", file } }), "DataImport");

            string db = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "SyneniaPlus", "YapNetDriver", "Log", "YapLog.db");
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + db))
            {
                c.Open();
                Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT UrzadzenieId FROM Tb_LogUrzadzenie WHERE PlikOpis = @plik AND BladId = 0 ORDER BY UrzadzenieId", c);
                cmd.Parameters.AddWithValue("@plik", file);
                List<string> rows = new List<string>();
                using (System.Data.IDataReader r = cmd.ExecuteReader())
                    while (r.Read()) rows.Add(r.GetString(0));
                Assert.Equal(new[] { "127.0.0.20", "127.0.0.21" }, rows);
            }
        }

        // Brarito's Urzadzenia.xml with one SMTCP scale per address.
        static string BraritoDevices(params string[] ips)
        {
            return "<Devices>" + string.Concat(ips.Select(ip => "<Device><ID>" + ip.Split('.')[3] + "</ID><Address>" + ip + "</Address><LabelsFile></LabelsFile><Firmware></Firmware><Interface>TCP</Interface>" +
                "<KeyboardsFile></KeyboardsFile><Model>SMTCP</Model><Name>Waga " + ip + "</Name><OnLine>true</OnLine><Label2ConfigEnable>false</Label2ConfigEnable><Label1IngredientsLineMax>0</Label1IngredientsLineMax>" +
                "<Groups><Group>1</Group></Groups><DeleteBlankLine>false</DeleteBlankLine><TCPPort>" + (2000 + int.Parse(ip.Split('.')[3])) + "</TCPPort><FTPCommandPort></FTPCommandPort><FTPDataPortMAX></FTPDataPortMAX><FTPDataPortMIN></FTPDataPortMIN>" +
                "<FtpActiveModeGetExternalIPAddressUrl></FtpActiveModeGetExternalIPAddressUrl><FtpActiveModeIPAddress></FtpActiveModeIPAddress><FtpActiveModeIPAddressAutoMode>false</FtpActiveModeIPAddressAutoMode>" +
                "<LabelsType></LabelsType><PlayList></PlayList></Device>")) + "</Devices>";
        }

        // A DigiScales PLU line: name 30, price 8, EAN 13, PLU 4, shelf life 3, weighted 0, S = keep, group 8,
        // 8 x 60 extra texts, 15 x 60 ingredients.
        static readonly string BraritoPlu = "Szynka wiejska".PadRight(30) + "00002499" + "2000303000000" + "0303" + "005" + "0" + "S" + "1".PadRight(8) +
            "Przechowywac w chlodzie".PadRight(480) + "Mieso wieprzowe, sol".PadRight(900) + "\r\n";

        // Y6: a Brarito DigiScales PLU file dropped in the watched folder is taken by the timer pass,
        // renamed to NAME.LAST, its PLU written to the scale, and it stays there as NAME.LAST
        // beside the operator's Log/UserLog_NAME.OK. Of two files for the same PLU the newer one is written last.
        [Fact]
        public void Dropped_plu_file_reaches_the_scale_and_stays_last()
        {
            string dir = YapDriverRun.TempDir("brarito_in"), konfig = YapDriverRun.TempDir("brarito_cfg");
            File.WriteAllText(Path.Combine(konfig, "Urzadzenia.xml"), BraritoDevices("127.0.0.20"));
            File.WriteAllText(Path.Combine(dir, "PLU_1.TXT"), BraritoPlu);
            System.Threading.Thread.Sleep(1100); // a newer file for the same PLU
            File.WriteAllText(Path.Combine(dir, "PLU_2.TXT"), BraritoPlu.Replace("Szynka wiejska", "Szynka swojska"));
            YapArgs args = new YapArgs { KatalogIn = dir, KatalogKonfig = konfig, KatalogTmp = konfig, FTPCzasUspieniaNaUpload = 10 };

            YapDriverRun.Call(YapDriverRun.Controller(YapDataFileTypes.Brarito_DigiScales_V1, YapDataActionTypes.Unknown, "", args), "Process");

            string records = _Scales.Records("127.0.0.20");
            Assert.Contains("Szynka swojska".ToHex(), records);
            Assert.DoesNotContain("Szynka wiejska".ToHex(), records);
            Assert.Contains("Mieso wieprzowe, sol".ToHex(), records);
            Assert.False(File.Exists(Path.Combine(dir, "PLU_1.TXT")));
            Assert.True(File.Exists(Path.Combine(dir, "PLU_1.LAST")));
            Assert.True(File.Exists(Path.Combine(dir, "Log", "UserLog_PLU_1.OK")));
        }

        // Y7: with the window on, the status window gets one progress bar per device, each filled
        // once its device is written.
        [Fact]
        public void Status_window_shows_a_filled_bar_per_device()
        {
            string dir = YapDriverRun.TempDir("brarito_gui"), file = Path.Combine(dir, "PLU_2.LAST");
            File.WriteAllText(Path.Combine(dir, "Urzadzenia.xml"), BraritoDevices("127.0.0.20", "127.0.0.21"));
            File.WriteAllText(file, BraritoPlu);
            Synenia.Driver.YapDeviceDriver.YapDeviceDriverController c = YapDriverRun.Controller(YapDataFileTypes.Brarito_DigiScales_V1, YapDataActionTypes.Unknown, file, new YapArgs { KatalogKonfig = dir, KatalogTmp = dir });
            YapDriverRun.Set(c, "_WyswietlajGUI", true);

            YapDriverRun.Call(c, "DataImport");

            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Form form = (System.Windows.Forms.Form)c.GetType().GetField("_UserInfoForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(c);
            List<System.Windows.Forms.ProgressBar> bars = new List<System.Windows.Forms.ProgressBar>();
            Stack<System.Windows.Forms.Control> todo = new Stack<System.Windows.Forms.Control>(new[] { form });
            while (todo.Count > 0)
                foreach (System.Windows.Forms.Control child in todo.Pop().Controls)
                {
                    if (child is Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC)
                        bars.Add(child.Controls.OfType<System.Windows.Forms.ProgressBar>().Single());
                    todo.Push(child);
                }
            form.Dispose();
            Assert.Equal(2, bars.Count);
            Assert.All(bars, b => Assert.Equal(b.Maximum, b.Value));
        }

        // A device's progress bar shows the progress its Value is set to, within its Maximum.
        [Fact]
        public void Progress_bar_shows_the_value_it_is_set_to()
        {
            using (Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC bar = new Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC())
            {
                bar.Maximum = 200;
                bar.Value = 50;
                System.Windows.Forms.ProgressBar inner = bar.Controls.OfType<System.Windows.Forms.ProgressBar>().Single();
                Assert.Equal(200, inner.Maximum);
                Assert.Equal(50, inner.Value);
            }
        }
    }

    static class HexText
    {
        public static string ToHex(this string s)
        {
            return System.BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(s)).Replace("-", "").ToLowerInvariant();
        }
    }
}
