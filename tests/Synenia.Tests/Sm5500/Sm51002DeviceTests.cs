using System;
using System.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM51002Device;
using Synenia.Tests.Smtcp;
using Xunit;

namespace Synenia.Tests.Sm5500
{
    /// <summary>SM51002 scale (emulator of stubs/scale-tcp at 127.0.0.13:2013), built by the factory from its type string.</summary>
    public class Sm51002DeviceTests
    {
        /// <summary>
        /// No port is passed, so SmScale reaches port 2013 (2000 + 13).
        /// </summary>
        private const string Ip = "127.0.0.13";

        [Fact]
        public void Allergen_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM51002", Ip);
            // The factory chooses the concrete driver from the type string; SM51002 must resolve
            // to YapDigiSM51002Device.
            Assert.IsType<YapDigiSM51002Device>(device);
            var allergen = new YapDigiAllergenFile { AllergenNumber = 7, OriginalText = "Contains NUTS", FontStyle = YapFontStyleTypes.Bold };
            SmScale.Run(device, d => d.SendRecord(allergen));

            var read = (YapDigiAllergenFile)SmScale.Run(device, d => d.GetRecord(7, YapDeviceSupportedFileTypes.AllergenFile));

            // Trailing NULs are trimmed before comparing, since the text may come back padded.
            Assert.Equal("Contains NUTS", read.OriginalText.TrimEnd('\0'));
            Assert.Equal(YapFontStyleTypes.Bold, read.FontStyle);
        }

        [Fact]
        public void Nutrition_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM51002", Ip);
            var nutrition = new YapDigiNutritionFile { NutritionNumber = 12, ServingSize = "100 g", UnitWeightPortion = 250, NumberOfPortfions = 4 };
            // The two fields use different unit symbols, so each can be found again on read by its
            // symbol.
            nutrition.Fields.Add(new YapDigiNutritionField { FieldName = YapNutritionFieldNames.ENERGY, NumericValue = 321, NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.KCAL });
            nutrition.Fields.Add(new YapDigiNutritionField { FieldName = YapNutritionFieldNames.PROTEIN, NumericValue = 0.29, NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.grams });
            SmScale.Run(device, d => d.SendRecord(nutrition));

            // Only record 12 is picked, because other nutrition records may already be on the
            // emulator.
            var read = (YapDigiNutritionFile)Assert.Single(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.NutritionFile)).Where(f => f.RecordNumber == 12));

            Assert.Equal("100 g", read.ServingSize);
            Assert.Equal(250, read.UnitWeightPortion);
            Assert.Equal(4, read.NumberOfPortfions);
            Assert.Equal(321, read.Fields.First(f => f.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KCAL).NumericValue);
            // 0.29 is compared exactly as a double, so its encoding must round-trip without loss.
            Assert.Equal(0.29, read.Fields.First(f => f.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.grams).NumericValue);
        }

        [Fact]
        public void Plu_totals_are_read_from_the_scale()
        {
            // A PLU total as the scale keeps it (file code 38): BCD PLU 4321, length, EAN digits, check digit,
            // then big-endian main group 3, daily actual price 123.45 and daily pieces 6.
            var record = new byte[200];
            // BCD bytes 0x43 0x21 read as PLU 4321.
            record[2] = 0x43;
            record[3] = 0x21;
            // The length byte holds the whole record size, 200.
            record[5] = (byte)record.Length;
            record[15] = 3;
            // Big-endian 0x3039 is 12345, which is read with two decimals as 123.45.
            record[18] = 0x30;
            record[19] = 0x39;
            record[25] = 6;
            var device = SmScale.Device("SM51002", Ip);
            // PLU totals are cleared first so the stored record is the only one.
            SmScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.PLUTotalFile));
            // The record goes out in an F1 write frame with file code 38.
            SmScale.Store(Ip, 38, record);

            var total = (YapDigiPLUTotalFile)Assert.Single(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PLUTotalFile)));

            Assert.Equal(4321, total.PLUNumber);
            Assert.Equal(3, total.MainGroupCode);
            // Compared to two decimal places.
            Assert.Equal(123.45, total.DailyTotalActualPrice, 2);
            Assert.Equal(6, total.DailyTotalPcs);
        }

        [Fact]
        public void Plu_transactions_are_read_from_the_scale()
        {
            // A sale as the scale keeps it (file code 46): BCD transaction 15, length, binary PLU 1234,
            // binary quantity 2, date 13.12.26 10:30 in BCD, scale number 4.
            var record = new byte[80];
            // BCD 0x15 gives transaction 15.
            record[3] = 0x15;
            record[5] = (byte)record.Length;
            // Big-endian 0x04D2 is 1234.
            record[8] = 0x04;
            record[9] = 0xD2;
            record[19] = 2;
            // The BCD bytes 13, 12, 26, 10, 30 are read in day, month, year, hour, minute order,
            // as the DateTime assertion below expects.
            record[24] = 0x13;
            record[25] = 0x12;
            record[26] = 0x26;
            record[27] = 0x10;
            record[28] = 0x30;
            record[39] = 4;
            var device = SmScale.Device("SM51002", Ip);
            // Transactions are cleared first so Assert.Single sees only the stored sale.
            SmScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.PLUTransactionFile));
            SmScale.Store(Ip, 46, record);

            var sale = (YapDigiPLUTransactionFile)Assert.Single(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PLUTransactionFile)));

            Assert.Equal(15, sale.TransactionNumber);
            Assert.Equal(1234, sale.PluNumber);
            Assert.Equal(2, sale.Quantity);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 0), sale.DateTime);
            Assert.Equal(4, sale.ScaleNumber);
        }
    }
}
