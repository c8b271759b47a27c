using System.IO;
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

        static string Device(string ip)
        {
            return "<Devices><Device><Ip>" + ip + "</Ip><Model>SMTCP</Model><Interface>TCP</Interface><Firmware></Firmware><Name>Waga</Name><Manufacturer>Digi</Manufacturer><GUID>1</GUID><TCPPort>" + (2000 + int.Parse(ip.Split('.')[3])) + "</TCPPort></Device></Devices>";
        }

        const string Plu = "<Plu><PluNr>101</PluNr><IsWeighted>1</IsWeighted><Label1Format>1</Label1Format><Label2Format>0</Label2Format><BarcodeFormat>1</BarcodeFormat><EAN>2000101</EAN>" +
            "<Delete>0</Delete><Group>2</Group><Price>12.50</Price><Tare></Tare><SellByDate>3</SellByDate><SellByTime>930</SellByTime><UsedByDate>0</UsedByDate><PackedDate>0</PackedDate>" +
            "<PackedTime>0</PackedTime><Traceability>0</Traceability><Quantity>0</Quantity><QuantitySymbol></QuantitySymbol>" +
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
    }

    static class HexText
    {
        public static string ToHex(this string s)
        {
            return System.BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(s)).Replace("-", "").ToLowerInvariant();
        }
    }
}
