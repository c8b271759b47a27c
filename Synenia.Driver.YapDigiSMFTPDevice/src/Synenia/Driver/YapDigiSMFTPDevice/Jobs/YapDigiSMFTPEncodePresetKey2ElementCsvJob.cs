/*
 * Writes a preset key element as one CSV line of eleven values, the format the key element decoder
 * reads. Most enums are written as numbers. The element value is written by name, and the decoder
 * matches it with a case-insensitive name parse.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetKey2ElementCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetKey2ElementCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiRMPresetKeyElementFile file = supportedFile as YapDigiRMPresetKeyElementFile;

            String line = String.Empty;
            line = line + file.PresetNumber.ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + file.PresetGroupNumber.ToString() + ",";
            line = line + file.PresetPageNumber.ToString() + ",";
            line = line + ((Int32)file.PresetKeyMode).ToString() + ",";
            line = line + ((Int32)file.PresetKeyCode).ToString() + ",";
            // The key parameter is the only value wrapped in double quotes. Quotes inside it are
            // written unchanged.
            line = line + "\"" + file.PresetKeyParametr + "\",";
            line = line + file.PresetBtnTemplate + ",";
            line = line + ((Int32)file.PresetElementType).ToString() + ",";
            line = line + file.PresetElementValue.ToString() + ",";
            // There is no trailing comma after the last value.
            line = line + file.PresetElementValueValue + "";

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
