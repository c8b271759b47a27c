using System.Drawing;
using System.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;
using Xunit;

namespace Synenia.Tests.Smtcp
{
    /// <summary>SMTCP scale (emulator at 127.0.0.10:2010): send, read back, delete.</summary>
    public class SmtcpDeviceTests
    {
        private const string Ip = "127.0.0.10";

        /// <summary>
        /// Builds a text record with a single S1 line; used by the round-trip and delete tests.
        /// </summary>
        private static YapDigiTextFile Text(int number, string text)
        {
            var file = new YapDigiTextFile { TextNumber = number };
            file.TextNames.Add(new YapDigiDeviceString(text, YapFontSizeTypes.S1));
            return file;
        }

        [Fact]
        public void Text_is_sent_and_read_back()
        {
            var device = SmScale.Device("SMTCP", Ip);
            SmScale.Run(device, d => d.SendRecord(Text(11, "FRESH BREAD")));

            var read = (YapDigiTextFile)SmScale.Run(device, d => d.GetRecord(11, YapDeviceSupportedFileTypes.TextFile));

            Assert.Equal(11, read.TextNumber);
            Assert.Equal("FRESH BREAD", read.TextNames[0].Text);

            // an empty first line writes nothing, not even the separator before the next line
            var text = Text(12, "ROLLS");
            // A default YapDigiDeviceString placed first is the empty line the comment above
            // describes.
            text.TextNames.Insert(0, new YapDigiDeviceString());
            text.TextNames.Add(new YapDigiDeviceString("BUNS", YapFontSizeTypes.S1));
            SmScale.Run(device, d => d.SendRecord(text));
            read = (YapDigiTextFile)SmScale.Run(device, d => d.GetRecord(12, YapDeviceSupportedFileTypes.TextFile));
            // Only the two non-empty lines come back, in their order.
            Assert.Equal(new[] { "ROLLS", "BUNS" }, read.TextNames.ConvertAll(t => t.Text));
        }

        [Fact]
        public void Department_is_sent_and_read_back()
        {
            var device = SmScale.Device("SMTCP", Ip);
            var department = new YapDigiDepartmentFile { DepartmentCode = 7, DepartmentName = new YapDigiDeviceString("DAIRY", YapFontSizeTypes.S1) };
            SmScale.Run(device, d => d.SendRecord(department));

            var read = (YapDigiDepartmentFile)SmScale.Run(device, d => d.GetRecord(7, YapDeviceSupportedFileTypes.DepartmentFile));

            Assert.Equal(7, read.DepartmentCode);
            Assert.Equal("DAIRY", read.DepartmentName.Text.Trim('\0', ' '));
        }

        [Fact]
        public void Plu_is_sent_and_read_back()
        {
            var device = SmScale.Device("SMTCP", Ip);
            var plu = new YapDigiPLUFile { PLUNumber = 123, UnitPrice = 4.99 };
            // The empty first commodity text is dropped: read back, APPLES sits at index 0.
            plu.CommodityTexts.Add(new YapDigiDeviceString());
            plu.CommodityTexts.Add(new YapDigiDeviceString("APPLES", YapFontSizeTypes.S1));
            SmScale.Run(device, d => d.SendRecord(plu));

            var read = (YapDigiPLUFile)SmScale.Run(device, d => d.GetRecord(123, YapDeviceSupportedFileTypes.PLUFile));

            Assert.Equal(123, read.PLUNumber);
            Assert.Equal(4.99, read.UnitPrice, 2);
            Assert.Equal("APPLES", read.CommodityTexts[0].Text);
        }

        [Fact]
        public void Print_format_height_is_read_back_in_vertical_dots()
        {
            var device = SmScale.Device("SMTCP", Ip);
            // The last argument, 60, is the height that the range check below expects back.
            SmScale.Run(device, d => d.SendRecord(new YapDigiPrintFormatFile(3, 50, 60)));

            // Read back by the vertical factor, 444 / 7.408 ≈ 59.94 falls inside 59.9–60.0; the
            // horizontal factor's 59.86 would fail the check.
            var read = (YapDigiPrintFormatFile)SmScale.Run(device, d => d.GetRecord(3, YapDeviceSupportedFileTypes.PrintFormatFile));

            // 60 mm go out as 444 vertical dots (7.408 a mm); read back by the horizontal 7.417 they would be 59.86
            Assert.InRange(read.PrintFormatHeight, 59.9, 60.0);
        }

        [Fact]
        public void Specification_setting_365_takes_both_nibbles_of_its_byte()
        {
            // Specification record 2: BCD number, length, then the settings packed in nibbles from byte 6;
            // setting 365 sits in nibbles 338 (low) and 339 (high) of byte 6 + 169.
            var record = new byte[256];
            record[3] = 0x02;
            // Bytes 4 and 5 hold the length big-endian: 0x01 0x00 is 256, the record size, which
            // one byte cannot hold.
            record[4] = 0x01;
            // 0x25 is byte 175 (6 + 169). Its low nibble 5 is read as the first digit and its high
            // nibble 2 as the second, giving 52.
            record[175] = 0x25;
            // File code 45 is the code used here for the specification file.
            SmScale.Store(Ip, 45, record);
            var device = SmScale.Device("SMTCP", Ip);

            var spec = (YapDigiSpecificationFile)SmScale.Run(device, d => d.GetRecord(2, YapDeviceSupportedFileTypes.SpecificationFile));

            // Specification values are unsigned 64-bit, hence 52UL.
            Assert.Equal(52UL, spec.SpecificationFields.Single(f => f.SpecificationNumber == 365).SpecificationValue);
        }

        [Fact]
        public void Traceability_without_fattening_country_is_sent_and_read_back()
        {
            var device = SmScale.Device("SMTCP", Ip);
            // No fattening country is set, so the first entry must come back as 0.
            SmScale.Run(device, d => d.SendRecord(new YapDigiTraceabilityFile { Number = 41, BornCountry = 7, Slaughterhouse = 9 }));

            var read = (YapDigiTraceabilityFile)SmScale.Run(device, d => d.GetRecord(41, YapDeviceSupportedFileTypes.TraceabilityFile));

            Assert.Equal(0, read.FattenCountries[0]);
            Assert.Equal(9, read.Slaughterhouse);
        }

        [Fact]
        public void Large_image_is_sent_in_parts_and_stitched_on_read()
        {
            // 400 x 60 one-bit pixels are more than one 2016-byte frame, so the driver splits the record.
            var bitmap = new Bitmap(400, 60);
            // At one bit per pixel, a 400-pixel row is 50 bytes, and 60 rows are 3000 bytes, more
            // than one 2016-byte frame.
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // The black band covers rows 40 to 59 under white, so (10,10) samples white and
                // (10,50) samples black.
                g.FillRectangle(Brushes.Black, 0, 40, 400, 20);
            }
            var device = SmScale.Device("SMTCP", Ip);
            SmScale.Run(device, d => d.SendRecord(new YapDigiImageFile(3, bitmap)));

            // A 52-byte stride is 416 pixels; the upper bound 431 is 400 + 31, allowing any
            // round-up within one 4-byte stride.
            var read = (YapDigiImageFile)SmScale.Run(device, d => d.GetRecord(3, YapDeviceSupportedFileTypes.ImageFile));

            // rows travel as whole 4-byte strides, so the width comes back rounded up (400 -> 416)
            Assert.InRange(read.ImageData.Width, 400, 431);
            Assert.Equal(60, read.ImageData.Height);
            Assert.Equal(Color.White.ToArgb(), read.ImageData.GetPixel(10, 10).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), read.ImageData.GetPixel(10, 50).ToArgb());
        }

        [Fact]
        public void Deleting_one_record_leaves_the_others()
        {
            var device = SmScale.Device("SMTCP", Ip);
            // Both records are sent in one session.
            SmScale.Run(device, d => { d.SendRecord(Text(21, "ONE")); d.SendRecord(Text(22, "TWO")); });

            SmScale.Run(device, d => d.DeleteRecord(21, YapDeviceSupportedFileTypes.TextFile));

            // After the delete, reading record 21 must end in the no-data exception while 22 still
            // reads back.
            Assert.Throws<YapDigiSMTCPNoDataException>(() => SmScale.Run(device, d => d.GetRecord(21, YapDeviceSupportedFileTypes.TextFile)));
            Assert.Equal("TWO", ((YapDigiTextFile)SmScale.Run(device, d => d.GetRecord(22, YapDeviceSupportedFileTypes.TextFile))).TextNames[0].Text);
        }

        [Fact]
        public void Deleting_all_records_empties_the_file()
        {
            var device = SmScale.Device("SMTCP", Ip);
            var departments = new System.Collections.Generic.List<YapDigiAbstractFile>
            {
                new YapDigiDepartmentFile { DepartmentCode = 31, DepartmentName = new YapDigiDeviceString("A", YapFontSizeTypes.S1) },
                new YapDigiDepartmentFile { DepartmentCode = 32, DepartmentName = new YapDigiDeviceString("B", YapFontSizeTypes.S1) },
            };
            SmScale.Run(device, d => d.SendAllRecords(departments));
            // Checked with >= 2 because other departments may already be on the emulator.
            Assert.True(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.DepartmentFile)).Count >= 2);

            SmScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.DepartmentFile));

            Assert.Empty(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.DepartmentFile)));
        }

        [Fact]
        public void Reading_a_record_of_an_empty_file_ends_with_no_data()
        {
            var device = SmScale.Device("SMTCP", Ip);

            // Relies on nothing having written a shop name to this emulator.
            Assert.Throws<YapDigiSMTCPNoDataException>(() => SmScale.Run(device, d => d.GetRecord(1, YapDeviceSupportedFileTypes.ShopNameFile)));
        }
    }
}
