/*
 * Parses one split CSV record into a preset key element object and skips column 1, where the
 * encoder writes the deletion flag. Numeric columns are cast straight to their enums, so a number
 * with no named member is kept as it is. Failures are caught and stored as corruption info on the
 * returned object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePresetKey2ElementCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePresetKey2ElementCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiRMPresetKeyElementFile file = new YapDigiRMPresetKeyElementFile();
            int i = 0;
            try
            {
                file.PresetNumber = Int32.Parse(fields[i++]);
                i++;
                file.PresetGroupNumber = Int32.Parse(fields[i++]);
                file.PresetPageNumber = Int32.Parse(fields[i++]);
                file.PresetKeyMode = (YapRMPresetKeyMode)Int32.Parse(fields[i++]);
                file.PresetKeyCode = (YapRMPresetKeyCode)Int32.Parse(fields[i++]);
                file.PresetKeyParametr = fields[i++];
                file.PresetBtnTemplate = fields[i++];
                file.PresetElementType = (YapRMPresetElementType)Int32.Parse(fields[i++]);
                // This enum column is matched by name, ignoring case, because the encoder writes
                // the enum's name rather than its number. A numeric string is also accepted by
                // Enum.Parse.
                file.PresetElementValue = (YapRMPresetElementValue)Enum.Parse(typeof(YapRMPresetElementValue), fields[i++], true);
                file.PresetElementValueValue = fields[i++];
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
