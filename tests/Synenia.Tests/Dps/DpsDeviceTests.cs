using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDPS5600Device.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Tests.SmFtp;
using Xunit;

namespace Synenia.Tests.Dps
{
    /// <summary>
    /// DPS label scales (DPS = DPS4600, DPS5600, DPS3600) against the FTP scale stand-in
    /// (stubs/ftp/start.sh: 127.0.0.1:$FTP_STUB_PORT, default 2121; the DPS drivers log in
    /// anonymously). Each device is built by the factory from its type string, as the executor does.
    /// </summary>
    [Collection("FtpScale")]
    public class DpsDeviceTests
    {
        private static IDevice Device(string type)
        {
            return FtpScale.Device(type, YapDeviceConnectionTypes.Ftp, FtpScale.Ip, 0, FtpScale.FtpPort);
        }

        private static T Run<T>(IDevice device, Func<IDevice, T> job)
        {
            return FtpScale.Run(device, job);
        }

        private static YapDigiDeviceString Text(string text) => new YapDigiDeviceString { Text = text };

        private static YapDigiTextFile TextFile(int number, string text) =>
            new YapDigiTextFile(number, false) { TextNumber = number, TextNames = new List<YapDigiDeviceString> { Text(text) } };

        private static string FirstText(YapDigiAbstractFile file) => ((YapDigiTextFile)file).TextNames[0].Text;

        [Fact]
        public void Dps5600_SendsPluWithIngredientAndNutrition_AndReadsItBack()
        {
            var device = Device("DPS5600");
            var plu = new YapDigiPLUFile(41, false) { PLUNumber = 41, UnitPrice = 12.5 };
            plu.CommodityTexts = new List<YapDigiDeviceString> { Text("HAM") };
            plu.Ingredients = new List<YapDigiDeviceString> { Text("PORK, SALT") };
            plu.Nutritions = new YapDigiNutritionFile(41, false) { NutritionNumber = 41, ServingSize = "100g" };
            Run(device, d => { d.DeleteAllRecords(YapDeviceSupportedFileTypes.PLU); d.SendRecord(plu); return 0; });

            var read = (YapDigiPLUFile)Run(device, d => d.GetRecord(41, YapDeviceSupportedFileTypes.PLU));

            Assert.Equal(41, read.PLUNumber);
            Assert.Equal("PORK, SALT", read.Ingredients.Single().Text);
            Assert.Equal("100g", read.Nutritions.ServingSize);

            // DPS3600 takes both label formats of the line (fields 48 and 203) unshifted
            plu.Label1Format = YapLabelTypes.T1;
            Run(Device("DPS3600"), d => { d.SendRecord(plu); return 0; });
            var fields = File.ReadAllLines(Path.Combine(FtpScale.Root, "anonymous", "PLU0UALL.CSV")).Last().Split(',');
            Assert.Equal(fields[47], fields[202]);
        }

        [Fact]
        public void Dps5600_SendsTextAndImage_AndReadsThemBack()
        {
            var device = Device("DPS5600");
            Run(device, d => { d.SendRecord(TextFile(7, "FRESH")); d.SendRecord(new YapDigiImageFile(3, new Bitmap(48, 32))); return 0; });

            Assert.Equal("FRESH", FirstText(Run(device, d => d.GetRecord(7, YapDeviceSupportedFileTypes.Text))));
            Assert.Equal(48, ((YapDigiImageFile)Run(device, d => d.GetRecord(3, YapDeviceSupportedFileTypes.Image))).ImageData.Width);

            // a preset key is kept under its own number, not as preset 1
            Run(device, d => { d.DeleteAllRecords(YapDeviceSupportedFileTypes.PresetKey); d.SendRecord(new YapDigiPresetKeyFile(5, 41, "HAM")); return 0; });
            Assert.Equal(5, ((YapDigiPresetKeyFile)Run(device, d => d.GetRecord(5, YapDeviceSupportedFileTypes.PresetKey))).PresetNumber);
            // A text whose first line is empty keeps its later lines.
            Run(device, d => { d.SendRecord(new YapDigiTextFile(8, false) { TextNumber = 8, TextNames = new List<YapDigiDeviceString> { Text(""), Text("DAILY") } }); return 0; });
            Assert.Equal("DAILY", FirstText(Run(device, d => d.GetRecord(8, YapDeviceSupportedFileTypes.Text))));
        }

        [Fact]
        public void Dps5600_DeletesOneRecordAndAll()
        {
            var device = Device("DPS5600");
            Run(device, d => { d.DeleteAllRecords(YapDeviceSupportedFileTypes.Country); return 0; });
            Run(device, d => { d.SendRecord(new YapDigiCountryFile(1, Text("PL"), "PL")); d.SendRecord(new YapDigiCountryFile(2, Text("CZ"), "CZ")); return 0; });

            Run(device, d => { d.DeleteRecord(1, YapDeviceSupportedFileTypes.Country); return 0; });
            Assert.Equal(new[] { 2 }, Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Country)).Select(r => r.RecordNumber).ToArray());

            Run(device, d => { d.DeleteAllRecords(YapDeviceSupportedFileTypes.Country); return 0; });
            Assert.Empty(Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Country)));
        }

        [Fact]
        public void Dps_SendsLabelFormat_AndReadsItBack()
        {
            var device = Device("DPS");
            var format = new YapDigiPrintFormatFile(5, false) { PrintFormatWidth = 60, PrintFormatHeight = 40 };
            Run(device, d => { d.SendRecord(format); return 0; });

            var read = (YapDigiPrintFormatFile)Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PrintFormat)).Single();
            Assert.Equal(60, read.PrintFormatWidth);
            Assert.Equal(40, read.PrintFormatHeight);
            // an underlined allergen reads back underlined, not framed
            Run(device, d => { d.SendRecord(new YapDigiAllergenFile(3, false) { AllergenNumber = 3, OriginalText = "NUTS", FontStyle = YapFontStyleTypes.Underline }); return 0; });
            Assert.Equal(YapFontStyleTypes.Underline, ((YapDigiAllergenFile)Run(device, d => d.GetRecord(3, YapDeviceSupportedFileTypes.Allergen))).FontStyle);
        }

        [Fact]
        public void Dps5600_SendsLabelFormat_AndReadsItBack()
        {
            var device = Device("DPS5600");
            var format = new YapDigiPrintFormatFile(6, false) { PrintFormatNumber = 6, Name = "MEAT", PrintFormatWidth = 60, PrintFormatHeight = 40 };
            format.Fields.Add(new YapDigiPrintFormatField(YapFieldNames.CommodityName) { Status = YapStatusTypes.PrintedAlways });
            Run(device, d => { d.SendRecord(format); return 0; });

            var read = (YapDigiPrintFormatFile)Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PrintFormat)).Single(r => r.RecordNumber == 6);
            Assert.Equal("MEAT", read.Name);
            Assert.Equal(60, read.PrintFormatWidth);
            Assert.Equal(40, read.PrintFormatHeight);
            Assert.Equal(YapFieldNames.CommodityName, read.Fields.First().Fieldname);
        }

        [Fact]
        public void Dps_ReadsTraySettingsAfterAnEmptyOne()
        {
            // a tray kept on the scale without a tray type still has its sizes read
            File.WriteAllText(Path.Combine(FtpScale.Root, "anonymous", "TRY0UALL.CSV"), "20240101,,0,4,0,\"BOX\",10,2,4,,120,80,30,1,2,3,\r\n");

            var read = (YapDigiTrayFile)Run(Device("DPS"), d => d.GetRecord(4, YapDeviceSupportedFileTypes.Tray));
            Assert.Equal(120, read.TrayWidth);
            Assert.Equal(30, read.TrayHeight);
        }

        [Theory]
        [InlineData("DPS")]
        [InlineData("DPS3600")]
        public void DpsAndDps3600_SendAndReadText(string type)
        {
            var device = Device(type);
            Run(device, d => { d.DeleteAllRecords(YapDeviceSupportedFileTypes.Text); d.SendRecord(TextFile(9, type)); return 0; });

            Assert.Equal(type, FirstText(Run(device, d => d.GetRecord(9, YapDeviceSupportedFileTypes.Text))));

            // an empty first slot is skipped and the text after it still read
            var withEmptySlot = TextFile(10, "");
            withEmptySlot.TextNames.Add(Text(type));
            Run(device, d => { d.SendRecord(withEmptySlot); return 0; });
            Assert.Equal(type, FirstText(Run(device, d => d.GetRecord(10, YapDeviceSupportedFileTypes.Text))));
        }

        [Fact]
        public void Dps5600_RefusesARecordItDoesNotKeep()
        {
            var device = Device("DPS5600");

            Assert.Throws<YapDigiDPS5600FileNotSupportedException>(() => Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Clerk)));
        }
    }
}
