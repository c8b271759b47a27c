/*
 * Decodes one PLU totals record from a byte array into a YapDigiPLUTotalFile, reading fields in a
 * fixed order from index 0. A header holds the PLU number, the length, a seven-byte BCD EAN, a
 * skipped byte and a two-byte group code. It is followed by five blocks of price, piece, weight
 * and profit totals, a three-byte date, another skipped byte and a final term-discount block, for
 * 128 bytes in all. Any exception marks the file corrupted instead of propagating, and fields read
 * before the failure keep their values.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PluTotalDecoding
{
    internal sealed class PluTotalDecodeJob : Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PluTotalDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(Byte[] data)
        {
            Int32 index = 0;
            YapDigiPLUTotalFile file = new YapDigiPLUTotalFile();

            try
            {
                Int32 length;

                // Array initializer elements are evaluated left to right, so each data[index++]
                // consumes the next byte in order.
                file.PLUNumber = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                // The length is read high byte first, so bytes 0x00, 0x80 give 128.
                length = (data[index++] << 8) + (data[index++]);
                // Seven BCD bytes give 14 digits, and only the first 13 are kept as the EAN. If
                // the text is shorter than 13 characters, Substring throws and the record is
                // flagged as corrupted.
                String eanText = BCDToString(new Byte[] { data[index++], data[index++], data[index++], data[index++], data[index++], data[index++], data[index++] });
                file.EANData = eanText.Substring(0, 13);
                // One byte after the EAN is skipped.
                index++;
                // The main group code takes only two bytes here, unlike the four-byte PLU number.
                file.MainGroupCode = BCDToInt(new Byte[] { data[index++], data[index++] });
                // Each block of five fields takes 18 bytes: actual price 4, planned price 4,
                // pieces 2, weight 4 and profit 4. Pieces use two-byte BCD, while weight uses four
                // bytes.
                file.DailyTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.DailyTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DailyTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.TermTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                // The prepack daily and term blocks repeat the same 18-byte layout.
                file.PrepackDailyTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackDailyTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackDailyTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.PrepackDailyTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackDailyTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackTermTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackTermTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackTermTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.PrepackTermTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.PrepackTermTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                // The discount block ends at byte 106, where the date begins.
                file.DiscountTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DiscountTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DiscountTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.DiscountTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.DiscountTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });

                // Three BCD bytes give the six-character ddMMyy text.
                String dateText = BCDToString(new Byte[] { data[index++], data[index++], data[index++] });
                // A date that fails to parse is swallowed, leaving LastActualizationDate unset,
                // and decoding continues with the remaining fields.
                try
                {
                    file.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                // One byte between the date and the term-discount block is skipped.
                index++;
                // The term-discount block uses the same 18-byte layout and occupies bytes 110 to
                // 127, so a record needs 128 bytes to decode fully.
                file.TermDiscountTotalActualPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermDiscountTotalPlannedPrice = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermDiscountTotalPcs = BCDToInt(new Byte[] { data[index++], data[index++] });
                file.TermDiscountTotalWeight = BCDToInt(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
                file.TermDiscountTotalProfit = BCDToDouble(new Byte[] { data[index++], data[index++], data[index++], data[index++] });
            }
            catch (Exception ex)
            {
                // index is incremented before an out-of-range access throws, so it points one past
                // the missing byte. For a 100-byte array, the info starts "i: 101".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
