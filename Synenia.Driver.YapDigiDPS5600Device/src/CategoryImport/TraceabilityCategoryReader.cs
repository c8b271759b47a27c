/*
 * Reads one comma-separated category record into a YapDigiTraceabilityCategoryFile from fixed
 * field positions: the category number at index 3, the font-size code at index 5 and the name text
 * at index 6. If parsing or indexing fails, the file is still returned, marked corrupted, with
 * whatever was set before the failure.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPS5600Device;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CategoryImport
{
    internal sealed class TraceabilityCategoryReader : Dps5600FormatJob
    {
        public TraceabilityCategoryReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string jobLine)
        {
            YapDigiTraceabilityCategoryFile tfile = new YapDigiTraceabilityCategoryFile();
            int param = 0;
            string[] headers = YapCSVKontroler.Interpretuj(jobLine, ',').ToArray();
            try
            {
                // These three steps skip the date, type and line-number fields that lead every
                // record.
                param++;
                param++;
                param++;
                tfile.CategoryNumber = int.Parse(headers[param++]);
                // The delete flag at index 4 is skipped, not read.
                param++;
                YapDigiDeviceString category = new YapDigiDeviceString();
                category.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)(int.Parse(headers[param++])));
                category.Text = headers[param++];
                tfile.CategoryName = category;
            }
            catch (Exception Exception)
            {
                tfile.IsCorrupted = true;
                // param has been advanced past the field that failed, so a line of only three
                // fields reports "i: 4".
                tfile.CorruptedInfo = "i: " + param.ToString() + " - " + Exception;
            }

            return tfile;
        }
    }
}
