/*
 * Parses one comma-separated preset key line into a preset key record, reading fields by a running
 * index in the order PresetKeyExport writes them. Parse failures and missing fields are caught,
 * and the record is returned flagged as corrupted with the index reached and the exception text;
 * fields read before the failure stay set.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace PresetKeyImport
{
    internal sealed class PresetKeyFileImporter : SmftpDecodeJobBase
    {
        public PresetKeyFileImporter(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string data)
        {
            YapDigiPresetKeyFile result = new YapDigiPresetKeyFile();

            int i = 0;
            string[] itms = YapCSVKontroler.Interpretuj(data, ',').ToArray();
            try
            {
                result.PageNumber = int.Parse(itms[i++]);
                result.PresetNumber = int.Parse(itms[i++]);

                // Skips the delete flag; it is not read back into the record.
                i++;

                result.PresetKeySwitch = int.Parse(itms[i++]); 
                // The integer is cast to the device status enum and then mapped back to the
                // record's status type.
                result.PresetStatus = MapPresetStatus((YapDigiSMFTPPresetStatusTypes)int.Parse(itms[i++]));
                i++;
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return result;
        }
    }
}
