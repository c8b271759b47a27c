/*
 * Decodes one CSV record, already split into fields, into a YapDigiTotalItemFile. A single cursor,
 * i, walks the field array in a fixed order: fields it does not keep are skipped with i++, and the
 * kept ones are read as Int32 or as text. ProcessJob is the only logic here, and the base
 * constructor gets the device. If any parse or array access fails, decoding stops. The fields
 * already set stay set, and the result is marked corrupted rather than the exception being thrown.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSD -> YapDigiTotalItemFile
    internal sealed class YapDigiDPS5600DecodeTotalItemJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTotalItemJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        /// <summary>
        /// Field positions are purely positional, so adding or dropping a single i++ shifts every
        /// later property onto the wrong column.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTotalItemFile supportedFile = new YapDigiTotalItemFile();
            // i is the index of the next unread field. Because fields[i++] advances i before Parse
            // runs, a failure reports one past the bad column. For example, a non-numeric
            // MachineNumber at index 2 is reported as "i: 3".
            int i = 0;
            try
            {
                i++; // SourceMachineFiller
                i++; // MessageIDFiller

                supportedFile.MachineNumber = Int32.Parse(fields[i++]);
                supportedFile.GroupNumber = Int32.Parse(fields[i++]);
                supportedFile.PluNumber = Int32.Parse(fields[i++]);
                i++; // ReadCodePLU
                supportedFile.Ean = fields[i++];
                // An enum cast does not validate, so any integer becomes a BarcodeType value, even
                // one with no named member.
                supportedFile.BarcodeType = (YapBarcodeFormatTypes)Int32.Parse(fields[i++]);
                i++; // WeightedDataItem (0)
                supportedFile.Price = Int32.Parse(fields[i++]);
                i++; // SalesPrice (0)
                i++; // SalesMarkdownValue (0)
                supportedFile.NumberOfTotalPackage = Int32.Parse(fields[i++]);
                supportedFile.TotalWeight = Int32.Parse(fields[i++]);
                supportedFile.TotalPrice = Int32.Parse(fields[i++]);
                i++; // ToleranceDirection (0)
                i++; // ToleranceValue (0)
                i++; // TareUsingClass (0)
                i++; // TareValue (0)
                i++; // TareUsing (0)
                i++; // LotCount (0)
                i++; // ReadCodeItemSeries (0)
                // This field has no label but is still one column wide, which puts
                // ItemCategoryNumber at index 23.
                i++;
                supportedFile.ItemCategoryNumber = Int32.Parse(fields[i++]);
                i++; // Filler
                i++; // LastUpdatedTime
                i++;
                // From here on, 27 consecutive counters fill indices 27 to 53. A record therefore
                // needs at least 54 fields, or the array access throws and the file is flagged
                // corrupted.
                supportedFile.RePackDailyTotalPackCount = Int32.Parse(fields[i++]);
                supportedFile.RePackDailyTotalPackWeight = Int32.Parse(fields[i++]);
                supportedFile.RePackDailyTotalPackAmount = Int32.Parse(fields[i++]);
                supportedFile.AccumPackCount = Int32.Parse(fields[i++]);
                supportedFile.AccumWeight = Int32.Parse(fields[i++]);
                supportedFile.AccumAmount = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackCount = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackWeight = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackAmount = Int32.Parse(fields[i++]);
                supportedFile.AccumPackCountPerMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumPackWeightPerMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumPackAmountPerMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackCountPerMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackWeightPerMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackAmountPerMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumPackCountLastMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumWeightLastMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumAmountLastMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackCountLastMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackWeightLastMonth = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackAmountLastMonth = Int32.Parse(fields[i++]);
                supportedFile.AccumPackCountMonthBeforeLast = Int32.Parse(fields[i++]);
                supportedFile.AccumWeightMonthBeforeLast = Int32.Parse(fields[i++]);
                supportedFile.AccumAmountMonthBeforeLast = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumPackCountMonthBeforeLast = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumWeightMonthBeforeLast = Int32.Parse(fields[i++]);
                supportedFile.RePackAccumAmountMonthBeforeLast = Int32.Parse(fields[i++]);
            }
            catch (Exception ex)
            {
                // The partly filled file is still returned, so callers must check IsCorrupted
                // before trusting any of its values.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return supportedFile;
        }
    }
}
