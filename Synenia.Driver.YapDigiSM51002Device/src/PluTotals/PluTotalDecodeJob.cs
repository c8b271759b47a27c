/*
 * Turns one PLU totals record from the scale's byte stream into a YapDigiPLUTotalFile by reading
 * fixed-width fields at fixed offsets, 128 bytes in all. A single index walks data from offset 0.
 * Each field is copied into a fresh buffer and converted with helpers inherited through
 * DecodeJobBase (BCDToInt, BCDToString, HexBigEndianToInt). Money totals are divided by 100, while
 * piece counts and weights stay as read. Any exception ends the parse and flags the file as
 * corrupted, but fields already assigned are kept, so the caller always gets a file object back.
 */
namespace PluTotals
{
    using System;

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;

    internal sealed class PluTotalDecodeJob : DecodeJobs.DecodeJobBase
    {
        public PluTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            // Running read offset shared by every field below; the order of the reads is the
            // record layout, so inserting or resizing a read shifts every later field.
            var index = 0;

            YapDigiPLUTotalFile file = new YapDigiPLUTotalFile();

            try
            {
                int length;
                var buffer = new byte[4];

                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Offsets 0-3 hold the PLU number and are decoded as BCD, unlike the binary totals
                // that follow.
                file.PLUNumber = BCDToInt(buffer);

                // Offsets 4-5 form a big-endian 16-bit count, high byte first: bytes 0x00,0x80
                // give 0*256 + 128 = 128.
                length = (data[index++] << 8) + data[index++];

                // Offsets 6-12 carry the EAN as seven BCD bytes.
                buffer = new byte[7];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                buffer[4] = data[index++];
                buffer[5] = data[index++];
                buffer[6] = data[index++];

                string eanText;

                eanText = BCDToString(buffer);

                // Keeps the first 13 characters; if BCDToString yields fewer, Substring throws
                // ArgumentOutOfRangeException and the outer catch marks the record corrupted.
                file.EANData = eanText.Substring(0, 13);

                // Offset 13 is stepped over without being read into any field.
                index++;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                // Offsets 14-15 hold the main group code as a plain big-endian binary value.
                file.MainGroupCode = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Prices and profits are binary integers in hundredths: a raw value of 12345
                // becomes 123.45.
                file.DailyTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.DailyTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                // Piece counts are two bytes, so they range 0-65535, and are not scaled.
                file.DailyTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Weights are four-byte integers stored without division, unlike the money fields
                // around them.
                file.DailyTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Offsets 16-33 form the daily group in the order actual price, planned price,
                // pieces, weight, profit; the term group at 34-51 and the two prepack groups
                // repeat this 18-byte pattern.
                file.DailyTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.TermTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Prepack daily group, offsets 52-69.
                file.PrepackDailyTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackDailyTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.PrepackDailyTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackDailyTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackDailyTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Prepack term group, offsets 70-87.
                file.PrepackTermTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackTermTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.PrepackTermTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackTermTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.PrepackTermTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Discount group, offsets 88-105, in the same five-field order.
                file.DiscountTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.DiscountTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.DiscountTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.DiscountTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.DiscountTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;

                // Offsets 106-108 hold the last actualization date as three BCD bytes, parsed
                // below as ddMMyy.
                buffer = new byte[3];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];

                string dateText;

                dateText = BCDToString(buffer);

                // A date that does not parse is ignored here, so LastActualizationDate keeps the
                // value the new file object started with and the rest of the record is still
                // decoded.
                try
                {
                    file.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                // Offset 109 is stepped over; the term discount group then fills offsets 110-127.
                index++;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermDiscountTotalActualPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermDiscountTotalPlannedPrice = ((double)HexBigEndianToInt(buffer)) / 100;

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.TermDiscountTotalPcs = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermDiscountTotalWeight = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TermDiscountTotalProfit = ((double)HexBigEndianToInt(buffer)) / 100;
            }
            catch (Exception exception)
            {
                // Reached on any failure, including IndexOutOfRangeException when data is shorter
                // than 128 bytes. index then points one past the byte whose read failed, which
                // makes it the useful position to report.
                file.IsCorrupted    = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + exception.ToString();
            }

            // Returned even when corrupted; callers must check IsCorrupted before trusting the
            // values.
            return file;
        }
    }
}
