/*
 * Decodes a fixed-layout binary reply into a department totals record by moving one read cursor
 * through the buffer in order. A four-byte department code comes first and two bytes are skipped.
 * Twenty-four four-byte counters follow in four groups of six (daily, monthly, term, last month),
 * each in the order customers, pieces, actual price, planned price, weight, profit. A three-byte
 * date closes the record. Every read inside the outer try is caught there, so a short or bad
 * buffer yields a record flagged as corrupted rather than an exception from the reads.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Decode job for department totals; it declares no fields of its own, so each ProcessJob call
    /// works only on the buffer passed to it.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeDepartmentTotalTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        public YapDigiSm51002DecodeDepartmentTotalTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// A full record needs at least 105 bytes: 4 code bytes, 2 skipped bytes, 24 counters of 4
        /// bytes each (96 bytes, offsets 6 to 101) and 3 date bytes at offsets 102 to 104. Bytes
        /// after offset 104 are ignored.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {


            // Read cursor shared by every step below; each bytes[i++] moves it on by one, and its
            // value goes into CorruptedInfo when a read fails.
            var i = 0;
            // Created before the try so the catch can flag the same object and keep the values
            // already decoded.
            var totalFile = new YapDigiDepartmentTotalFile();

            try
            {
                byte[] tempBytes;
                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                // The code goes through BCDToInt while every counter below goes through
                // HexBigEndianToInt, so the two conversions must stay matched to their offsets if
                // the layout changes.
                totalFile.DepartmentCode = tempBytes.BCDToInt();

                // Offsets 4 and 5 are read and discarded; the reads move the cursor and still fail
                // on a buffer shorter than six bytes.
                _ = bytes[i++];
                _ = bytes[i++];

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                // First counter at offset 6; each later counter starts four bytes after the
                // previous one, so inserting or removing a block shifts every field that follows.
                totalFile.DailyTotalCustomer = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.DailyTotalPcs = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                // Price and profit counters are divided by 100 as a double, so a raw value of
                // 12345 becomes 123.45; customer, piece and weight counters are stored unscaled.
                totalFile.DailyTotalActualPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.DailyTotalPlannedPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.DailyTotalWeight = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.DailyTotalProfit = tempBytes.HexBigEndianToInt() / 100D;



                // Monthly group starts at offset 30 and repeats the daily group's six-field order
                // and scaling.
                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalCustomer = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalPcs = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalActualPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalPlannedPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalWeight = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.MonthlyTotalProfit = tempBytes.HexBigEndianToInt() / 100D;

                // Term group starts at offset 54, with the same order and scaling.
                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalCustomer = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalPcs = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalActualPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalPlannedPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalWeight = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.TermTotalProfit = tempBytes.HexBigEndianToInt() / 100D;

                // Last-month group covers offsets 78 to 101, with the same order and scaling.
                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalCustomer = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalPcs = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalActualPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalPlannedPrice = tempBytes.HexBigEndianToInt() / 100D;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalWeight = tempBytes.HexBigEndianToInt();

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                totalFile.LastMonthTotalProfit = tempBytes.HexBigEndianToInt() / 100D;

                // Date bytes at offsets 102 to 104 are turned into a string by BCDToString and
                // then parsed as two digits each of day, month and year.
                tempBytes = new byte[3];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];

                var dateString = tempBytes.BCDToString();

                // A date string that does not fit ddMMyy is swallowed here, so a bad date alone
                // does not mark the record corrupted; LastActualizationDate then keeps whatever
                // value the new object had.
                try
                {
                    totalFile.LastActualizationDate = DateTime.ParseExact(dateString, "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                    
                }
            }
            catch (Exception ex)
            {
                // Values decoded before the failure stay set, so a corrupted record can still
                // carry the department code and earlier counters.
                totalFile.IsCorrupted = true;
                // Because bytes[i++] moves i before the bounds check, the reported i is one past
                // the failing index: on a 50-byte buffer the read of index 50 fails and the text
                // shows i: 51.
                totalFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return totalFile;
        }
    }
}
