/*
 * Parses one comma-separated preset key record into a YapDigiPresetKeyFile. It reads the preset
 * number from column 3, then page, X position, Y position, status, color and key switch from
 * columns 6 to 11. The status number goes through the inherited GetPresetStatusType, while the
 * color is cast directly; any failure marks the file corrupted.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;

namespace PresetKeyFileDecoding
{
    internal sealed class PresetKeyDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public PresetKeyDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string inString)
        {
            var source = new YapDigiPresetKeyFile();

            int i = 0;

            string[] values = YapCSVKontroler.Interpretuj(inString, ',').ToArray();

            try
            {
                i++; // datum editace

                i++;
                i++;

                source.PresetNumber = int.Parse(values[i++]);

                i++;
                i++;

                source.PageNumber = int.Parse(values[i++]);
                source.PositionX = int.Parse(values[i++]);
                source.PositionY = int.Parse(values[i++]);

                source.PresetStatus = GetPresetStatusType((YapDigiDPSPresetStatusTypes)int.Parse(values[i++]));
                source.PresetColor = (YapPresetColorTypes)int.Parse(values[i++]);

                source.PresetKeySwitch = int.Parse(values[i++]);
                // These three increments read nothing, so a record may end after column 11 without
                // failing.
                i++;
                i++;
                i++;
            }
            catch (Exception ex)
            {
                source.IsCorrupted = true;
                // i is one past the failing column, so an unparsable page number in column 6
                // reports i: 7.
                source.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return source;
        }
    }
}
