/*
 * Decodes one comma-separated print-format list row into a YapDigiPrintFormatListFile, taking the
 * format number from the fourth column and the name from the seventh. Any parse or index failure
 * is recorded on the result instead of being thrown.
 */
using System;
using System.Linq;
using System.Resources;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodePrintFormatListCsvJob : YapDigiDPS5600AbstractDecodeJob
    {
        public YapDigiDPS5600DecodePrintFormatListCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            YapDigiPrintFormatListFile result = new YapDigiPrintFormatListFile();
            int i = 0;
            string[] fields = CsvHelper.ParseRow(dataString, ',').ToArray();
            try
            {
                // The three skipped leading columns are where the encoder writes the date, an
                // empty spare and the constant 0.
                i++; //Spare
                i++; //Separator
                i++; //'0'
                result.PrintFormatNumber = int.Parse(fields[i++]);
                i++; //Flag for deleting;
                i++; //Spare
                result.PrintFormatName.Text = fields[i++];
            }
            catch(Exception e)
            {
                result.IsCorrupted = true;
                // The index has already moved past the failing column, because fields[i++]
                // increments before the array access. A row with only three columns fails at
                // fields[3] and reports "i: 4".
                result.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }
            return result;
        }
    }
}
