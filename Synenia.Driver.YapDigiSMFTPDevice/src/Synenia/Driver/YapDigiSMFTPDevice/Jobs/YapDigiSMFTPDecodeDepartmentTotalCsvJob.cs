/*
 * Decodes department total records into YapDigiDepartmentTotalFile. After the code and a skipped
 * flag come a creation timestamp split over two columns and another skipped column. Then follow
 * four blocks of six integers for daily, monthly, term and last month totals, and finally a yyMMdd
 * date. A record therefore needs at least 30 fields. A shorter record, a non-numeric total or a
 * date that does not match its pattern marks the file as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.Globalization;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeDepartmentTotalCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeDepartmentTotalCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var file = new YapDigiDepartmentTotalFile();
            var i = 0;

            try
            {
                file.DepartmentCode = int.Parse(fields[i++]);
                i++; // Flag

                // C# evaluates the two reads left to right, so the first column gives the leading
                // part. Joined, they must match yyMMddHHmm exactly, ten digits, or ParseExact
                // throws.
                file.CreationDate = DateTime.ParseExact(fields[i++] + fields[i++], "yyMMddHHmm", CultureInfo.InvariantCulture);
                i++; // Flag

                // Columns 5 to 10 hold the daily block, and each later block takes the next six
                // columns.
                file.DailyTotalCustomer = int.Parse(fields[i++]);
                file.DailyTotalPcs = int.Parse(fields[i++]);
                file.DailyTotalWeight = int.Parse(fields[i++]);
                file.DailyTotalActualPrice = int.Parse(fields[i++]);
                file.DailyTotalPlannedPrice = int.Parse(fields[i++]);
                file.DailyTotalProfit = int.Parse(fields[i++]);

                file.MonthlyTotalCustomer = int.Parse(fields[i++]);
                file.MonthlyTotalPcs = int.Parse(fields[i++]);
                file.MonthlyTotalWeight = int.Parse(fields[i++]);
                file.MonthlyTotalActualPrice = int.Parse(fields[i++]);
                file.MonthlyTotalPlannedPrice = int.Parse(fields[i++]);
                file.MonthlyTotalProfit = int.Parse(fields[i++]);

                file.TermTotalCustomer = int.Parse(fields[i++]);
                file.TermTotalPcs = int.Parse(fields[i++]);
                file.TermTotalWeight = int.Parse(fields[i++]);
                file.TermTotalActualPrice = int.Parse(fields[i++]);
                file.TermTotalPlannedPrice = int.Parse(fields[i++]);
                file.TermTotalProfit = int.Parse(fields[i++]);

                file.LastMonthTotalCustomer = int.Parse(fields[i++]);
                file.LastMonthTotalPcs = int.Parse(fields[i++]);
                file.LastMonthTotalWeight = int.Parse(fields[i++]);
                file.LastMonthTotalActualPrice = int.Parse(fields[i++]);
                file.LastMonthTotalPlannedPrice = int.Parse(fields[i++]);
                file.LastMonthTotalProfit = int.Parse(fields[i++]);

                // Column 29 is parsed with only a date pattern, so the time part is midnight.
                file.LastActualizationDate = DateTime.ParseExact(fields[i++], "yyMMdd", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                // For a failing timestamp, i is already 4, past both date columns.
                file.CorruptedInfo = "i: " + i + " - " + e;
            }

            return file;
        }
    }
}
