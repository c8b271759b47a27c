/*
 * Turns one split CSV record into a preset button template object. The code is in column 0, column
 * 1 is skipped, and width and height are read as invariant-culture decimals from columns 2 and 3.
 * A parse or index failure is caught and stored on the returned object instead of being thrown, so
 * callers have to check IsCorrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePresetButtonTemplateCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePresetButtonTemplateCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiRMPresetButtonTemplateFile file = new YapDigiRMPresetButtonTemplateFile();
            int i = 0;
            try
            {
                file.PresetBtnTemplateCode = fields[i++];
                // Column 1 is skipped because the matching encoder writes the deletion flag there.
                i++;
                file.PresetButtonWidth = Double.Parse(fields[i++], System.Globalization.CultureInfo.InvariantCulture);
                file.PresetButtonHeight = Double.Parse(fields[i++], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
