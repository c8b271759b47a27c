/*
 * Writes a preset key as one CSV line of 14 values, in the column order the PresetKey2 decoder
 * reads back. The deletion flag goes in column 1, which the decoder skips. The line is written in
 * the base class's CharacterEncoding and flushed.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetKey2CsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetKey2CsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiRMPresetKeyFile file = supportedFile as YapDigiRMPresetKeyFile;

            String line = String.Empty;
            line = line + file.PresetNumber.ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + file.PresetGroupNumber.ToString() + ",";
            line = line + ((Int32)file.PresetKeyMode).ToString() + ",";
            line = line + file.PresetPageNumber.ToString() + ",";
            line = line + ((Int32)file.PresetKeyCode).ToString() + ",";
            line = line + file.PresetKeyParametr + ",";
            line = line + file.PresetBtnTemplateCode + ",";
            // ReadOnly is written as 1 or 0, and the decoder treats only "1" as true.
            line = line + ((file.ReadOnly) ? 1 : 0).ToString() + ",";
            // Positions keep six decimals and sizes three. Any comma separator is replaced with a
            // dot so the decoder's invariant-culture parse can read them; for example, 1.5 becomes
            // "1.500000".
            line = line + String.Format("{0:0.000000}", file.PositionX).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000000}", file.PositionY).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonWidth).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonHeight).Replace(",", ".") + ",";
            line = line + file.PresetLayoutCode;

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
