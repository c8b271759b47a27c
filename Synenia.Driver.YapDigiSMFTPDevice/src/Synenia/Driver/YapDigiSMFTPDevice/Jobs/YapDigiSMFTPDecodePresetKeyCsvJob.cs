/*
 * Parses one split CSV record into a preset key object. It reads the page number, preset number,
 * key switch value and a device status code, which is mapped through GetPresetStatusType. Failures
 * are caught and stored on the object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePresetKeyCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePresetKeyCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiPresetKeyFile file = new YapDigiPresetKeyFile();
            int i = 0;
            try
            {
                file.PageNumber = Int32.Parse(fields[i++]);
                file.PresetNumber = Int32.Parse(fields[i++]);
                // Skips column 2, where the encoder writes the deletion flag.
                i++;
                file.PresetKeySwitch = Int32.Parse(fields[i++]);
                file.PresetStatus = GetPresetStatusType((YapDigiSMFTPPresetStatusTypes)Int32.Parse(fields[i++]));
                // Steps past the trailing empty column the encoder writes. It only moves the
                // cursor.
                i++;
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
