/*
 * Decodes one totals row into a YapDigiTotalFile, picking out a fixed set of columns by position
 * and stepping over the rest with bare increments. Where each value is read depends on the exact
 * count of skips before it, so adding or removing one increment shifts every later field.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using System.Globalization;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTotalCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTotalCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var totalEntry = new YapDigiTotalFile();
            var i = 0;
            try
            {
                totalEntry.PluNumber = int.Parse(fields[i++]);
                i++;
                // C# evaluates operands left to right, so columns 2 and 3 are joined in that
                // order; six date digits followed by four time digits fit yyMMddHHmm.
                totalEntry.CreationDate =
                    DateTime.ParseExact(fields[i++] + fields[i++],
                        "yyMMddHHmm", CultureInfo.InvariantCulture);
                totalEntry.MachineNumber = int.Parse(fields[i++]);
                totalEntry.GroupNumber = int.Parse(fields[i++]);
                // Skips columns 6 to 10, so package count is read from column 11 and weight from
                // column 12.
                i++;
                i++;
                i++;
                i++;
                i++;
                totalEntry.TotalPackage = int.Parse(fields[i++]);
                totalEntry.TotalWeight = int.Parse(fields[i++]);
                i++;
                i++;
                totalEntry.TotalPrice = int.Parse(fields[i++]);
                // These twenty skips cover columns 16 to 35, which leaves the packed date at
                // column 36.
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                totalEntry.PackedDate = DateTime.ParseExact(fields[i++], "yyMMdd", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                totalEntry.IsCorrupted = true;
                totalEntry.CorruptedInfo = "i: " + i + " - " + e;
            }
            return totalEntry;
        }
    }
}
