/*
 * Writes a preset layout as one CSV line of twelve values, in the order the layout decoder reads.
 * Columns 4 and 6 are always written as 0 and are skipped on decode. Positions and sizes use a dot
 * as the decimal separator whatever the current culture.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetLayoutCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetLayoutCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiRMPresetLayoutFile file = supportedFile as YapDigiRMPresetLayoutFile;

            String line = String.Empty;
            line = line + file.PresetLayoutNumber.ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + file.PresetLayoutCode + ",";
            line = line + ((Int32)file.PresetKeyMode).ToString() + ",";
            line = line + "0" + ",";
            line = line + file.PresetBtnTemplateCode + ",";
            line = line + "0" + ",";
            // Positions are written with six decimals and sizes with three; for example, an X of
            // 10.25 becomes "10.250000".
            line = line + String.Format("{0:0.000000}", file.PositionX).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000000}", file.PositionY).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonWidth).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonHeight).Replace(",", ".") + ",";
            // The key code is written as a plain integer and read back the same way.
            line = line + file.PresetKeyCode.ToString();

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
