/*
 * Decodes one fixed-layout PLU totals record from a raw byte buffer into a YapDigiPLUTotalFile,
 * using the BCD and big-endian helpers inherited through AbstractFileParser. ProcessJob moves a
 * single cursor i through the buffer, so each field's offset depends on the byte counts of all the
 * fields before it. After an identifying header come six counter blocks: daily, term, prepack
 * daily, prepack term, discount daily and discount term. A date and one skipped byte sit between
 * the last two blocks. A full record is 128 bytes, and a decoding failure is recorded on the
 * returned object instead of being thrown.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using System.Globalization;
using PluJobBases;

namespace PluTotalJobs
{
    sealed class PluTotalDecodeJob : AbstractFileParser
    {
        public PluTotalDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        /// <summary>
        /// Fields are read in this order: PLU at offset 0, pack size at 4, EAN at 6, a skipped byte
        /// at 13 and the main group at 14. Then come 18-byte counter blocks at 16, 34, 52, 70 and
        /// 88, the date at 106, a skipped byte at 109 and the last block at 110 to 127. Each block
        /// is price 4, scale price 4, pieces 2, weight 4 and sales 4 bytes. Adding, removing or
        /// resizing any read shifts every later field.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            // This is the only read cursor for all fields, and it is also reported in
            // CorruptedInfo, so it must stay the only position counter.
            int i = 0;
            YapDigiPLUTotalFile item = new YapDigiPLUTotalFile();      

            // The try covers every read, so a truncated or malformed buffer yields a flagged
            // object rather than an exception.
            try
            {
                int packSize = 0;
                // Each field is copied into an array of exactly its width before conversion, and
                // the converters receive only that array.
                byte[] data = new byte[4];

                // PLU 4
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                // The PLU here is BCD-decoded, unlike the transaction record, where the PLU is
                // read as a big-endian binary number.
                item.PLUNumber = BCDToInt(data);

                // Pack size
                packSize = (buffer[i++] << 8) + (buffer[i++]);

                // Barcode EAN13 = 7 + 1
                data = new byte[7];
                // The two pack-size bytes were consumed just above, so the EAN's 7 bytes span
                // offsets 6 to 12.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                data[4] = buffer[i++];
                data[5] = buffer[i++];
                data[6] = buffer[i++];
                string strBales = BCDToString(data);
                // This keeps the first 13 characters of the decoded string; if fewer come back,
                // Substring throws and the record is marked corrupted.
                item.EANData = strBales.Substring(0, 13);
                // Byte 13 is stepped over without decoding, so the main group starts at offset 14.
                i++; // Check Digit

                // Main group - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.MainGroupCode = HexBigEndianToInt(data);

                /* Daily totals */

                // Price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                // Money values are whole hundredths converted to double, so a raw value of 12345
                // becomes 123.45. Pieces and weight in each block are stored without this
                // division.
                item.DailyTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DailyTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.DailyTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                // Weight is kept as the raw integer with no scaling, unlike the price fields.
                item.DailyTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DailyTotalProfit = ((double)HexBigEndianToInt(data)) / 100;

                /* Term totals */

                // Price total - 4
                data = new byte[4];
                // The term block repeats the daily layout exactly, 18 bytes starting at offset 34.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.TermTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermTotalProfit = ((double)HexBigEndianToInt(data)) / 100;

                /* Prepack Daily totals */

                // Price total - 4
                data = new byte[4];
                // The prepack daily block uses the same 18-byte layout, at offset 52.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackDailyTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackDailyTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.PrepackDailyTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackDailyTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackDailyTotalProfit = ((double)HexBigEndianToInt(data)) / 100;

                /* Prepack Term totals */

                // Price total - 4
                data = new byte[4];
                // The prepack term block uses the same layout, at offset 70.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackTermTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackTermTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.PrepackTermTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackTermTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.PrepackTermTotalProfit = ((double)HexBigEndianToInt(data)) / 100;

                /* Discount Daily totals */

                // Actualized price total - 4
                data = new byte[4];
                // The discount daily block is at offset 88 and has the same field widths as the
                // others.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DiscountTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DiscountTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.DiscountTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DiscountTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.DiscountTotalProfit = ((double)HexBigEndianToInt(data)) / 100;

                // Last actualized totals - 3
                data = new byte[3];
                // These three BCD bytes at offsets 106 to 108 form the date string parsed below.
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                string dateCode = BCDToString(data);
                try
                {
                    // The date is parsed as day, month and two-digit year with the invariant
                    // culture. On a bad date the empty catch leaves LastActualizationDate
                    // unchanged, so the remaining fields still decode.
                    item.LastActualizationDate = DateTime.ParseExact(dateCode, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                // Byte 109 is skipped, which places the discount term block at 110 to 127.
                i++; // Unknown

                /* Discount Term totals */

                // Actualized price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermDiscountTotalActualPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Scale price total - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermDiscountTotalPlannedPrice = ((double)HexBigEndianToInt(data)) / 100;

                // Pcs - 2
                data = new byte[2];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                item.TermDiscountTotalPcs = HexBigEndianToInt(data);

                // Weight - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermDiscountTotalWeight = HexBigEndianToInt(data);

                // Sales - 4
                data = new byte[4];
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.TermDiscountTotalProfit = ((double)HexBigEndianToInt(data)) / 100;
            }
            catch(Exception ex)
            {
                // Any exception ends decoding here, including an out-of-range read from a buffer
                // shorter than 128 bytes. Fields read before the failure keep their values.
                item.IsCorrupted = true;
                // In a failed buffer[i++], the increment has already run, so the reported i is one
                // past the missing byte.
                item.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            // The item is returned even when corrupted, so callers must check IsCorrupted.
            return item;
        }
    }
}
