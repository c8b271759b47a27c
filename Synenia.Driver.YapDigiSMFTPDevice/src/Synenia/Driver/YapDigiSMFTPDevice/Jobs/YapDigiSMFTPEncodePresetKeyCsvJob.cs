/*
 * Writes a preset key as one CSV line: page number, preset number, deletion flag, key switch, and
 * the device status code from GetPresetStatusType, followed by an empty column.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetKeyCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetKeyCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPresetKeyFile file = supportedFile as YapDigiPresetKeyFile;

            String line = String.Empty;
            line = line + file.PageNumber.ToString() + ",";
            line = line + file.PresetNumber.ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + file.PresetKeySwitch.ToString() + ",";
            line = line + ((Int32)GetPresetStatusType(file.PresetStatus)).ToString() + ",";
            // Adds the empty sixth column, so the line always ends with two commas.
            line = line + ",";
            
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
