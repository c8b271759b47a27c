/*
 * Decodes a category record into a YapDigiTraceabilityCategoryFile. Three leading columns are
 * skipped, the category number is read from index 3, the column at index 4 is skipped, and the
 * name is built from a font-size code and text at indices 5 and 6. This mirrors what the category
 * encode job writes. Errors are caught and recorded on the returned file.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilityCategoryFile
    internal sealed class YapDigiDPS5600DecodeTraceabilityCategoryCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilityCategoryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityCategoryFile macro = new YapDigiTraceabilityCategoryFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime;
                i++; // TableDrv
                // This is a positional read. If the leading columns change, this index must move
                // with them.
                macro.CategoryNumber = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString categoryName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // The enum cast accepts any integer, and GetFontSize in the base class converts
                // the device code into the FontSize kept on the name.
                categoryName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)Int32.Parse(fields[i++]));
                categoryName.Text = fields[i++];
                macro.CategoryName = categoryName;
            }
            catch (Exception ex)
            {
                // CorruptedInfo keeps the cursor, which is one past the failing column, together
                // with the full exception text.
                macro.IsCorrupted = true;
                macro.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return macro;
        }
    }
}
