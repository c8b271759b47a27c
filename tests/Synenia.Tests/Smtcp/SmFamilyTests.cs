/*
 * Holds two test classes for SM-family scales, each talking to its own emulator address through
 * SmScale. The SM500 class round-trips a text record and checks that allergen files are refused,
 * for both send and read, with the driver's not-supported exception. The SM51001 class round-trips
 * a department and decodes a department total written with SmScale.Store as a hand-built byte
 * record.
 */
using System;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSM500Device;
using Synenia.Driver.YapDigiSM500Device.Exceptions;
using Synenia.Driver.YapDigiSM51001Device;
using Xunit;

namespace Synenia.Tests.Smtcp
{
    /// <summary>SM500 scale (emulator at 127.0.0.11:2011).</summary>
    public class Sm500DeviceTests
    {
        /// <summary>
        /// SmScale derives port 2011 from the last octet.
        /// </summary>
        private const string Ip = "127.0.0.11";

        [Fact]
        public void Text_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM500", Ip);
            Assert.IsType<YapDigiSM500Device>(device);
            var text = new YapDigiTextFile { TextNumber = 5 };
            text.TextNames.Add(new YapDigiDeviceString("SM500 TEXT", YapFontSizeTypes.S1));
            SmScale.Run(device, d => d.SendRecord(text));

            var read = (YapDigiTextFile)SmScale.Run(device, d => d.GetRecord(5, YapDeviceSupportedFileTypes.TextFile));

            Assert.Equal("SM500 TEXT", read.TextNames[0].Text);
        }

        [Fact]
        public void Allergen_files_are_refused()
        {
            var device = SmScale.Device("SM500", Ip);

            // The exception is thrown inside Run, so Disconnect still runs in its finally block.
            Assert.Throws<YapDigiSM500FileNotSupportedException>(() => SmScale.Run(device, d => d.SendRecord(new YapDigiAllergenFile())));
            Assert.Throws<YapDigiSM500FileNotSupportedException>(() => SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.AllergenFile)));
        }
    }

    /// <summary>SM51001 scale (type strings SM100V1/SM5100V1 resolve to "SM51001"; emulator at 127.0.0.12:2012).</summary>
    public class Sm51001DeviceTests
    {
        /// <summary>
        /// SmScale derives port 2012 from the last octet.
        /// </summary>
        private const string Ip = "127.0.0.12";

        [Fact]
        public void Department_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM51001", Ip);
            Assert.IsType<YapDigiSM51001Device>(device);
            SmScale.Run(device, d => d.SendRecord(new YapDigiDepartmentFile { DepartmentCode = 9, DepartmentName = new YapDigiDeviceString("BAKERY", YapFontSizeTypes.S1) }));

            var read = (YapDigiDepartmentFile)SmScale.Run(device, d => d.GetRecord(9, YapDeviceSupportedFileTypes.DepartmentFile));

            // The name may come back padded with NULs or spaces, so both are trimmed before
            // comparing.
            Assert.Equal("BAKERY", read.DepartmentName.Text.Trim('\0', ' '));
        }

        [Fact]
        public void Department_totals_are_read_from_the_scale()
        {
            // A department total as the scale keeps it (file code 33): BCD code 4, length, then big-endian
            // counters: customers 3, pieces 8, actual price 123.45.
            var record = new byte[160];
            record[3] = 0x04;
            record[4] = 0;
            // The length byte holds the record size, 160.
            record[5] = (byte)record.Length;
            record[9] = 3;
            record[13] = 8;
            // Big-endian 0x3039 is 12345, which is read with two decimals as 123.45.
            record[16] = 0x30;
            record[17] = 0x39;
            // Stored before the device connects; the driver only reads totals.
            SmScale.Store(Ip, 33, record);
            var device = SmScale.Device("SM51001", Ip);

            var totals = SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.DepartmentTotalFile));

            var total = (YapDigiDepartmentTotalFile)Assert.Single(totals);
            Assert.Equal(4, total.DepartmentCode);
            Assert.Equal(3, total.DailyTotalCustomer);
            Assert.Equal(8, total.DailyTotalPcs);
            Assert.Equal(123.45, total.DailyTotalActualPrice, 2);
        }
    }
}
