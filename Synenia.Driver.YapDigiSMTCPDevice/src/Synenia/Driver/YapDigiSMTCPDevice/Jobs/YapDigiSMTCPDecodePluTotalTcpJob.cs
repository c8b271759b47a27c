/*
 * Decodes a PLU totals record into a YapDigiPLUTotalFile by reading 128 bytes at fixed offsets
 * with one running index. It starts with a 4-byte BCD PLU number, two discarded bytes, a 7-byte
 * BCD EAN, a skipped byte and a 2-byte BCD main group code. Five blocks with the same 18-byte
 * layout follow: daily, term, prepack daily, prepack term and discount. Then come a 3-byte date, a
 * skipped byte and a sixth block for term discount, each block holding actual price, planned
 * price, pieces, weight and profit. An exception other than a date parse failure marks the file as
 * corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodePluTotalTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodePluTotalTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // index is the single cursor for every read below, so changing the size of any field
            // shifts every later offset.
            int index = 0;
            var f = new YapDigiPLUTotalFile();
            try
            {
                byte[] temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PLUNumber = EncodeHelper.BCDToInt(temp);

                // Offsets 4 and 5 are read and discarded; decoding depends on fixed positions, not
                // on their content.
                byte temp2 = bytes[index++];
                temp2 = bytes[index++];

                temp = new byte[7];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                temp[4] = bytes[index++];
                temp[5] = bytes[index++];
                temp[6] = bytes[index++];
                // The 7 bytes at offsets 6 to 12 are turned into a digit string by BCDToString.
                string temp3 = EncodeHelper.BCDToString(temp);
                // Only the first 13 characters are kept as the EAN. A string shorter than 13 makes
                // Substring throw, which flags the record as corrupted.
                f.EANData = temp3.Substring(0, 13);

                // Offset 13 is skipped without being read.
                ++index;

                // The main group code here takes only 2 bytes, offsets 14 and 15, unlike the
                // 4-byte code in the main group records.
                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.MainGroupCode = EncodeHelper.BCDToInt(temp);

                // Daily block, offsets 16 to 33: prices and profit go through BCDToDouble, while
                // pieces and weight go through BCDToInt.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                // Pieces use 2 bytes in every block of this record, where the main group totals
                // use 4. That makes each block 4 + 4 + 2 + 4 + 4 = 18 bytes.
                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.DailyTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalProfit = EncodeHelper.BCDToDouble(temp);

                // Term block, offsets 34 to 51, with the same field order and sizes as the daily
                // block.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.TermTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalProfit = EncodeHelper.BCDToDouble(temp);

                // Prepack daily block, offsets 52 to 69.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackDailyTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackDailyTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.PrepackDailyTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackDailyTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackDailyTotalProfit = EncodeHelper.BCDToDouble(temp);

                // Prepack term block, offsets 70 to 87.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackTermTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackTermTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.PrepackTermTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackTermTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PrepackTermTotalProfit = EncodeHelper.BCDToDouble(temp);

                // Discount block, offsets 88 to 105.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DiscountTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DiscountTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.DiscountTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DiscountTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DiscountTotalProfit = EncodeHelper.BCDToDouble(temp);

                // Offsets 106 to 108 hold the last actualization date as BCD digits in day, month,
                // two-digit-year order.
                temp = new byte[3];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                string temp4 = EncodeHelper.BCDToString(temp);
                try
                {
                    // A parse failure is swallowed, leaving LastActualizationDate at its initial
                    // value. index is already past the date, so the fields after it still decode
                    // normally.
                    f.LastActualizationDate = DateTime.ParseExact(temp4, "ddMMyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }
                catch { }

                // Offset 109 is skipped, so the term discount block starts at 110 and the last
                // byte read is 127.
                ++index;

                // Term discount block, offsets 110 to 127, with the same five fields as the other
                // blocks.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermDiscountTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermDiscountTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[2];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                f.TermDiscountTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermDiscountTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermDiscountTotalProfit = EncodeHelper.BCDToDouble(temp);
            }
            catch (Exception exc)
            {
                // CorruptedInfo records the index just past the failing read and the exception
                // text; everything assigned before that point stays on the returned file.
                f.IsCorrupted = true;
                f.CorruptedInfo = "i: " + index + " - " + exc.ToString();
            }
            return f;
        }
    }
}
