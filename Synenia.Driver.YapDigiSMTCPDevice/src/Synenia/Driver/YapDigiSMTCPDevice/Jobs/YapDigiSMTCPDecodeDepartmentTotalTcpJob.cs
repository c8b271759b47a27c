/*
 * Decodes a department totals record into a YapDigiDepartmentTotalFile. After the four-byte BCD
 * department code and two-byte length, it reads 24 four-byte BCD values in four blocks of six:
 * daily, monthly, term and last month. Each block is ordered customer count, pieces, actual price,
 * planned price, weight and profit, and a three-byte BCD date comes last. Counts and weight go
 * through BCDToInt, and the two price fields and profit through BCDToDouble. One running index
 * carries the position through every read; an outer catch turns any failure into a corrupted file,
 * while an inner catch isolates date parsing.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeDepartmentTotalTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeDepartmentTotalTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPDecodeDepartmentTotalTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Offsets follow from i: the daily block starts at 6, monthly at 30, term at 54, last
            // month at 78 and the date at 102, for 105 bytes in all.
            int i = 0;
            var file = new YapDigiDepartmentTotalFile();

            try
            {
                byte[] temp;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.DepartmentCode = EncodeHelper.BCDToInt(temp);

                // Low byte plus high byte times 0x100, so 0x69, 0x00 gives 105. The reads below
                // use fixed positions, not this count.
                int fileByteCount = bytes[i++];
                fileByteCount += (bytes[i++] * 0x100);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.DailyTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.DailyTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // Actual price, planned price and profit use BCDToDouble in every block. Changing
                // the converter in one block alone would make its values inconsistent with the
                // other three blocks.
                file.DailyTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.DailyTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // Weight is read as an integer like the counts, not with the double converter used
                // for the price fields.
                file.DailyTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // Profit at offsets 26 to 29 closes the daily block. The monthly block below
                // repeats the same six-field order from offset 30.
                file.DailyTotalProfit = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.MonthlyTotalProfit = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The term block covers offsets 54 to 77, in the same order as the daily and
                // monthly blocks.
                file.TermTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.TermTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.TermTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.TermTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.TermTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.TermTotalProfit = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The last-month block covers offsets 78 to 101; after it, i is 102.
                file.LastMonthTotalCustomer = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.LastMonthTotalPcs = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.LastMonthTotalActualPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.LastMonthTotalPlannedPrice = EncodeHelper.BCDToDouble(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.LastMonthTotalWeight = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                file.LastMonthTotalProfit = EncodeHelper.BCDToDouble(temp);

                temp = new byte[3];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                // The three BCD bytes become a string that is parsed as a two-digit day, month and
                // year.
                var dtstr = EncodeHelper.BCDToString(temp);

                // Parse failures are swallowed, so a bad date does not mark an otherwise complete
                // totals record as corrupted. LastActualizationDate then keeps its value from
                // construction.
                try
                {
                    file.LastActualizationDate = DateTime.ParseExact(dtstr, "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }
            catch (System.Exception e)
            {
                // This catch is reached for reads past the end of the array. Values already read
                // stay on the file, and CorruptedInfo shows i one past the failing offset.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }

            return file;
        }
    }
}
