/*
 * Checks that YapDataInterfaceController reads YapNET XML files. Each test writes a file to the
 * temp folder with Write and points a controller at it through Controller. It then calls either
 * Import or ParametryOdczytaj. Both tests share the single-device Device fragment.
 */
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class YapNetFileTests
    {
        const string Device = "<Devices><Device><Ip>127.0.0.5</Ip><Model>SMTCP</Model><Interface>TCP</Interface><Firmware></Firmware><Name>Waga 5</Name><Manufacturer>Digi</Manufacturer><GUID>1</GUID><TCPPort>2005</TCPPort></Device></Devices>";

        /// <summary>
        /// DaneTyp is given both as a string in the args and as the enum property; the file is only
        /// named here and is read by the later Import or ParametryOdczytaj call.
        /// </summary>
        static YapDataInterfaceController Controller(string file)
        {
            YapDataInterfaceController c = new YapDataInterfaceController(new YapArgs { DaneTyp = "YapNET" });
            c.DaneTyp = YapDataFileTypes.YapNET;
            c.DanePlik = file;
            return c;
        }

        static string Write(string xml)
        {
            // A random name keeps runs apart; the file is not deleted afterwards.
            string file = Path.Combine(Path.GetTempPath(), "yapnet_" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, xml);
            return file;
        }

        // Y2: a YapNET data file with PLUs is read into its data object (devices and PLUs).
        [Fact]
        public void Plu_file_is_imported_with_its_devices()
        {
            string texts = "<CommodityTexts><Item><Text>Ser żółty</Text><FontSize>S3</FontSize></Item></CommodityTexts><Ingredients></Ingredients><SpecialMessages></SpecialMessages><Images></Images>";
            // Every field is text in the XML: PluNr 101 comes back as the int 101, Price "12.50"
            // as the number 12.5 and IsWeighted 1 as true.
            string plu = "<Plu><PluNr>101</PluNr><IsWeighted>1</IsWeighted><Label1Format>1</Label1Format><Label2Format>0</Label2Format><BarcodeFormat>1</BarcodeFormat><EAN>2000101</EAN>" +
                "<Delete>0</Delete><Group>2</Group><Price>12.50</Price><Tare></Tare><SellByDate>3</SellByDate><SellByTime>930</SellByTime><UsedByDate>0</UsedByDate><PackedDate>0</PackedDate>" +
                "<PackedTime>0</PackedTime><Traceability>0</Traceability><Quantity>0</Quantity><QuantitySymbol></QuantitySymbol>" + texts +
                "<ImagePcScale></ImagePcScale><HtmlFileNamePCScale></HtmlFileNamePCScale><VideoFileNamePCScale></VideoFileNamePCScale></Plu>";
            // The file wraps the devices and a Data element holding the one PLU, with Type PLU and
            // an empty CheckSum.
            YapDataInterfaceController c = Controller(Write("<File><Type>PLU</Type><CheckSum></CheckSum>" + Device + "<Data>" + plu + "</Data></File>"));

            c.Import();

            IYapNET_File f = (IYapNET_File)c.DataControler.DaneObiekt;
            Assert.Equal("127.0.0.5", f.DeviceList[0].IP);
            IYapNETPlu p = Assert.Single(f.PluList);
            Assert.Equal(101, p.Plu);
            Assert.Equal(12.5, p.Price);
            Assert.True(p.IsWeighted);
            Assert.Equal("Ser żółty", p.CommodityTexts[0].Text);
        }

        // Y3: a YapNET read request names the data to read and the devices to read it from.
        [Fact]
        public void Read_request_gives_type_parameters_and_devices()
        {
            YapDataInterfaceController c = Controller(Write("<File><Type>RTReceipt</Type>" + Device.Replace("<TCPPort>2005</TCPPort>", "") + "<Data><Params><Item>Clear</Item></Params></Data></File>"));

            List<string> parameters;
            List<object> devices;
            // The file's Type RTReceipt comes back as the return value, each Params Item as a
            // string in parameters and each device as an IYapNETDevice object in devices.
            YapDataTypes type = c.ParametryOdczytaj(out parameters, out devices);

            Assert.Equal(YapDataTypes.RTReceipt, type);
            Assert.Equal(new[] { "Clear" }, parameters);
            Assert.Equal("127.0.0.5", ((IYapNETDevice)Assert.Single(devices)).IP);
        }
    }
}
