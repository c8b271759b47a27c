/*
 * Decodes one main-group totals record from a byte array into a YapDigiMainGroupTotalFile. Fields
 * are read in a fixed order from index 0: a four-byte BCD code, a two-byte length, two skipped
 * bytes, eighteen four-byte BCD totals and a three-byte BCD date. That layout spans 83 bytes. If
 * any read throws, for example by running past the end of the array, the method does not rethrow.
 * It marks the returned file as corrupted, and fields decoded before the failure keep their
 * values.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace MainGroupTotalDecoding
{
    internal sealed class MainGroupTotalDecodeJob : Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainGroupTotalDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(Byte[] data)
        {
            Int32 index = 0;
            YapDigiMainGroupTotalFile file = new YapDigiMainGroupTotalFile();

            try
            {
                Int32 length;

                // Array initializer elements are evaluated left to right, so each data[index++]
                // takes the next byte in order.
                file.MainGroupCode = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                // The length is read high byte first, so bytes 0x01, 0x02 give 256 + 2 = 258.
                length = (data[index++] << 8) + (data[index++]);
                // Two bytes between the length and the first total are skipped.
                index += 2;
                // Nine daily fields are followed by nine term fields in the same order. Counts and
                // weight go through BCDToInt, and prices and profit go through BCDToDouble.
                file.DailyTotalCustomer = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalDiscountPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalNumberOfRefund = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalRefundPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalCustomer = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalDiscountPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalNumberOfRefund = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalRefundPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });

                // Three BCD bytes give the six-character text that is parsed as ddMMyy.
                String dateText = BCDToString(new Byte[] { data[index++], data[index++], data[index++] });
                // A date that fails to parse is ignored. LastActualizationDate is left unset, and
                // the record is not flagged as corrupted.
                try
                {
                    file.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // index is already incremented when an out-of-range read throws. With an 83-byte
                // shortfall at byte 50, the info starts "i: 51".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
