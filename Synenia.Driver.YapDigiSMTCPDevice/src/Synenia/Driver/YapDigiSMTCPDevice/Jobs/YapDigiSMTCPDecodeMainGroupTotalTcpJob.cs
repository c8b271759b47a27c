/*
 * Decodes a main group totals record into a YapDigiMainGroupTotalFile by walking fixed offsets
 * with one running index, 83 bytes in all. The layout is a 4-byte BCD group code, four bytes that
 * are not decoded, eighteen 4-byte BCD counters and a 3-byte BCD date. The counters form a daily
 * block and then a term block of nine fields each, in the same order. Counts and weights are
 * converted with BCDToInt and money amounts with BCDToDouble. An exception anywhere except the
 * date parse marks the file as corrupted and returns what was filled so far.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeMainGroupTotalTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodeMainGroupTotalTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            int index = 0;
            var f = new YapDigiMainGroupTotalFile();
            try
            {
                byte[] temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.MainGroupCode = EncodeHelper.BCDToInt(temp);

                // Offsets 4 and 5 are read and thrown away, so an array shorter than six bytes
                // fails at this point.
                byte temp2 = bytes[index++];
                temp2 = bytes[index++];

                // Offsets 6 and 7 are skipped without being read, so no bounds check happens for
                // them; the next read at offset 8 catches a short array.
                ++index;
                ++index;

                // Daily block, offsets 8 to 43: customer count, pieces, actual price, planned
                // price, weight, discount, refund count, refund amount, profit.
                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalPcs = EncodeHelper.BCDToInt(temp);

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

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                // Weight is converted as an integer, unlike the price fields on either side of it.
                f.DailyTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalDiscountPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalNumberOfRefund = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalRefundPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.DailyTotalProfit = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                // Term block, offsets 44 to 79, repeats the nine daily fields in the same order
                // and with the same conversions.
                f.TermTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalPcs = EncodeHelper.BCDToInt(temp);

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
                f.TermTotalDiscountPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalNumberOfRefund = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalRefundPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.TermTotalProfit = EncodeHelper.BCDToDouble(temp);

                // The last three BCD bytes, offsets 80 to 82, carry the last actualization date as
                // six digits in day, month, two-digit-year order.
                temp = new byte[3];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                string temp3 = EncodeHelper.BCDToString(temp);
                try
                {
                    // A date that does not parse, such as one with a day of 00, is swallowed here.
                    // LastActualizationDate keeps whatever value the file object started with, and
                    // the record is not flagged as corrupted.
                    f.LastActualizationDate = DateTime.ParseExact(temp3, "ddMMyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                }
                catch { }
            }
            catch (Exception exc)
            {
                // CorruptedInfo records the index already advanced past the failing read, together
                // with the full exception text.
                f.IsCorrupted = true;
                f.CorruptedInfo = "i: " + index + " - " + exc.ToString();
            }
            return f;
        }
    }
}
