/*
 * Turns one fixed-layout clerk total record of 160 bytes into a YapDigiClerkTotalFile by reading
 * fields in a set order and converting each with the BCD and integer helpers inherited from the
 * decode job base class. A single cursor moves through the array, so the order and width of each
 * read define the record layout: offsets 0–15 hold the clerk number and header data, and offsets
 * 16–159 hold the counts and money totals. Any bytes after offset 159 are never read. A failure
 * part-way through does not escape: the partly filled file comes back marked as corrupted, with
 * the failure position.
 */
using System;

namespace ClerkTotalReport
{
    /// <summary>
    /// Decode job for clerk total records; the device passed in is handed straight to the base
    /// class, and all decoding happens in ProcessJob.
    /// </summary>
    sealed class ClerkTotalProcessor : DecodeJobs.YapDigiDecodeJobBase
    {
        /// <summary>
        /// NoInlining keeps the constructor as its own frame in stack traces, such as the one
        /// ProcessJob writes into CorruptedInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClerkTotalProcessor(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// NoInlining keeps ProcessJob as a named frame in the exception text that is stored in
        /// CorruptedInfo when decoding fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(byte[] data)
        {
            // Read cursor shared by every field read. It is declared outside the try so the catch
            // block can report how far decoding got.
            int index = 0;
            // Created before the try so a file object is returned even when decoding throws.
            // Fields not reached keep their default values.
            Synenia.Driver.YapDigiFiles.YapDigiClerkTotalFile file = new Synenia.Driver.YapDigiFiles.YapDigiClerkTotalFile();
            try
            {
                int headerWord;
                // A fresh array is made for each field, sized to that field's byte width, so each
                // helper call sees only the bytes of its own field.
                byte[] buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 0–3 are decoded as BCD into the clerk number.
                file.ClerkNumber = BCDToInt(buffer);
                // Combines offsets 4–5 with the first byte as the high byte, because C# evaluates
                // operands left to right; bytes 0x01, 0x2C give 256 + 44 = 300.
                headerWord = (data[index++] << 8) + data[index++];
                buffer = new byte[5];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                buffer[4] = data[index++];
                // Offsets 6–10 (five bytes) are read as BCD text. They must be consumed so that
                // later fields line up.
                var bcdText1 = BCDToString(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 11–14 (four bytes) are read as BCD text in the same way.
                var bcdText2 = BCDToString(buffer);
                // A single raw byte at offset 15, so this counter can only hold 0–255.
                file.CashDrawerOpensWOSalesCounter = data[index++];
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 16–19 give a plain count with no scaling.
                file.NumberOfCustomers = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.NumberOfItem = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Money fields are stored in hundredths. The cast to double comes before the
                // division, so a raw value of 12345 becomes 123.45; integer division would give
                // 123.
                file.ActualSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.PlannedSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.NominalSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.DiscountPrice = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 40–43. Unlike the money fields, weight is kept at the raw scale and is
                // not divided by 100.
                file.Weight = HexBigEndianToInt(buffer);
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                // Counts from here on are often two-byte fields (offsets 44–45 here), so they are
                // limited to what two bytes can encode; money fields stay four bytes wide.
                file.RefundItemCount = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.RefundPrice = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.AllPickoutRefundItemCount = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.AllPickoutRefundPrice = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                // Two two-byte counts follow one another here (offsets 56–59) before the four-byte
                // price at 60–63; changing either width would shift every later offset.
                file.AllRCTCorrectItemCount = HexBigEndianToInt(buffer);
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.AllRCTCorrectRCTCount = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.AllRCTCorrectPrice = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 64–75 hold three sale totals in a row: overall, GST-inclusive and
                // GST-free.
                file.ValueOfSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfSaleGSTInc = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfSaleGSTFree = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // The cash block (offsets 76–89) is value, two-byte count, GST-inclusive value,
                // then GST-free value; the credit block at 90–103 repeats the same pattern.
                file.ValueOfCash = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfCash = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCashGSTInc = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCashGSTFree = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCredit = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfCredit = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCreditGSTInc = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCreditGSTFree = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 104–115 hold three GST totals: overall, from cash sales and from credit
                // sales.
                file.ValueOfGST = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfGSTCashSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfGSTCreditSale = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // From here most totals come as a four-byte value followed by a two-byte count
                // (cancellation at 116–121). Rounding, at 122–125, has no count.
                file.ValueOfCancellation = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfCancellation = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfRounding = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfRefundCash = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfRefundCash = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfRefundCredit = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfRefundCredit = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Cash in (138–143) and cash out (144–149) follow the same value-then-count
                // pairing as the refund fields before them.
                file.ValueOfCashIn = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfCashIn = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.ValueOfCashOut = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfCashOut = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // The EFT cash value and count sit at offsets 150–155.
                file.ValueOfEFTCash = (double)HexBigEndianToInt(buffer) / 100;
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.CountOfEFTCash = HexBigEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                // Offsets 156–159 are the last bytes read, so any input shorter than 160 bytes
                // fails at or before this point.
                file.GSTVoucher = (double)HexBigEndianToInt(buffer) / 100;
            }
            catch (Exception e)
            {
                // Reached when the input is too short, when data is null, or when a helper throws.
                // Fields assigned before the failure keep their decoded values.
                file.IsCorrupted = true;
                // By the time the access fails, index has already been post-incremented, so the
                // value shown is one past the byte that failed. A 10-byte input reports "i: 11",
                // and null input reports "i: 1". The exception text includes the stack trace.
                file.CorruptedInfo = "i: " + index.ToString() + " - " + e.ToString();
            }
            // Returned on success and on failure alike; callers must check IsCorrupted to tell a
            // full decode from a partial one.
            return file;
        }
    }
}
