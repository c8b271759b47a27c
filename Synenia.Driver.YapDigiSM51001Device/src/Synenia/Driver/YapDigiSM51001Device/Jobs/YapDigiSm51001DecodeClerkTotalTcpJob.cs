/*
 * Decodes a fixed-layout binary clerk-total record into a YapDigiClerkTotalFile by walking one
 * read cursor through the buffer from offset 0. ProcessJob reads each field at its fixed width and
 * copies it into a fresh small array. It then hands that array to an EncodeHelper converter, so
 * every read depends on each earlier one having moved the cursor by exactly its width. Money
 * fields are divided by 100.0, while counts and weight are stored as the helper returns them. An
 * exception during decoding does not propagate: the fields decoded so far stay set and the
 * returned file is marked corrupted.
 */
namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
    using System;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// Holds no state of its own; all decoding is in ProcessJob, and the device is only handed to
    /// the base class.
    /// </summary>
    internal sealed class YapDigiSm51001DecodeClerkTotalTcpJob : YapDigiSM51001AbstractDecodeJob
    {
        /// <summary>
        /// Forwards the device to the base job unchanged; this class stores nothing else.
        /// </summary>
        public YapDigiSm51001DecodeClerkTotalTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Needs at least 160 bytes, read from offset 0; bytes past offset 159 are ignored. It
        /// returns the same file object whether decoding succeeds or fails, and errors raised while
        /// decoding are reported through IsCorrupted rather than thrown.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // The single read cursor, also written into CorruptedInfo. Each read is
            // bytes[index++], so after a failed read it is one past the offset that failed: a
            // 100-byte buffer fails reading offset 100 and reports "i: 101".
            int index = 0;
            // Created before the try so the catch block can flag it and the partly filled object
            // can still be returned.
            var file = new YapDigiClerkTotalFile();
            try
            {
                // Offsets 0 to 3 are decoded as BCD into ClerkNumber. Each field gets a freshly
                // sized array, so the array length is what sets the field width handed to the
                // helper.
                var bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ClerkNumber = EncodeHelper.BCDToInt(bcdbytes);
                // Bytes 4 and 5 are stepped over without being read; dropping either increment
                // would shift every later field.
                index++;
                index++;
                // Offsets 6 to 10 are decoded as a BCD string. These five reads move the cursor to
                // 11, which the later offsets rely on.
                bcdbytes = new byte[5];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                bcdbytes[4] = bytes[index++];
                string s_clerkName = EncodeHelper.BCDToString(bcdbytes);
                // Offsets 11 to 14 are another BCD string, leaving the cursor at 15.
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                string s_asset = EncodeHelper.BCDToString(bcdbytes);
                // The single byte at offset 15 is stored raw, giving a value from 0 to 255 with no
                // helper conversion.
                file.CashDrawerOpensWOSalesCounter = bytes[index++];
                // From offset 16 on, numeric fields go to HexBigEndianToInt instead of the BCD
                // helpers, even though the array keeps the name bcdbytes.
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 16 to 19 hold the customer count, stored unscaled.
                file.NumberOfCustomers = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 20 to 23 hold the item count, stored unscaled.
                file.NumberOfItem = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 24 to 27 hold a money amount in hundredths: if the helper returns 12345,
                // ActualSale becomes 123.45. The literal 100.0 makes the division floating-point,
                // so the cents are kept.
                file.ActualSale = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 28 to 31, then 32 to 35 and 36 to 39, are three more amounts scaled the
                // same way.
                file.PlannedSale = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.NominalSale = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.DiscountPrice = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 40 to 43 go into Weight without the division by 100.0 that the
                // surrounding amounts get.
                file.Weight = EncodeHelper.HexBigEndianToInt(bcdbytes);
                // Offsets 44 to 45 are the first two-byte field. From here on, two-byte counts
                // alternate with four-byte amounts, so any change must keep each width matched
                // field by field.
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.RefundItemCount = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.RefundPrice = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                // Offsets 50 to 51 hold a count and 52 to 55 the matching amount.
                file.AllPickoutRefundItemCount = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.AllPickoutRefundPrice = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                // Offsets 56 to 57 and 58 to 59 are two consecutive two-byte counts, followed by a
                // four-byte amount at 60 to 63.
                file.AllRCTCorrectItemCount = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.AllRCTCorrectRCTCount = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.AllRCTCorrectPrice = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 64 to 75 are three four-byte amounts in order: the total, the
                // GST-inclusive part and the GST-free part.
                file.ValueOfSale = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfSaleGSTInc = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfSaleGSTFree = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Cash fields span offsets 76 to 89: a four-byte value, a two-byte count at 80 to
                // 81, then two four-byte amounts.
                file.ValueOfCash = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfCash = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfCashGSTInc = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfCashGSTFree = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Credit fields repeat the cash pattern at offsets 90 to 103, with the count at 94
                // to 95.
                file.ValueOfCredit = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfCredit = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfCreditGSTInc = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfCreditGSTFree = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 104 to 115 are three GST amounts.
                file.ValueOfGST = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfGSTCashSale = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfGSTCreditSale = (EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Offsets 116 to 155 mostly come in pairs of a four-byte amount and a two-byte
                // count. Rounding at 122 to 125 is the one amount here without a count.
                file.ValueOfCancellation = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfCancellation = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Rounding is read as an amount only, so the next pair starts at 126.
                file.ValueOfRounding = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfRefundCash = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfRefundCash = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfRefundCredit = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfRefundCredit = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // Cash-in pair at 138 to 143, followed by cash-out at 144 to 149 and EFT cash at
                // 150 to 155.
                file.ValueOfCashIn = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfCashIn = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfCashOut = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfCashOut = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                file.ValueOfEFTCash = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
                bcdbytes = new byte[2];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                file.CountOfEFTCash = EncodeHelper.HexBigEndianToInt(bcdbytes);
                bcdbytes = new byte[4];
                bcdbytes[0] = bytes[index++];
                bcdbytes[1] = bytes[index++];
                bcdbytes[2] = bytes[index++];
                bcdbytes[3] = bytes[index++];
                // The last field, at offsets 156 to 159, leaves the cursor at 160, which is the
                // minimum buffer length for a complete decode.
                file.GSTVoucher = EncodeHelper.HexBigEndianToInt(bcdbytes) / 100.0;
            }
            catch (Exception e)
            {
                // Every exception type lands here, including the IndexOutOfRangeException from a
                // short buffer and anything the EncodeHelper calls throw. Fields assigned before
                // the failure keep their values, and later ones are not set by this method.
                file.IsCorrupted = true;
                // Records the cursor position together with the full exception text, including its
                // stack trace, so the failing field can be located from the offsets above.
                file.CorruptedInfo = "i: " + index + " - " + e.ToString();
            }

            // Success and failure both return a file, so callers have to check IsCorrupted to tell
            // them apart.
            return file;
        }
    }
}
