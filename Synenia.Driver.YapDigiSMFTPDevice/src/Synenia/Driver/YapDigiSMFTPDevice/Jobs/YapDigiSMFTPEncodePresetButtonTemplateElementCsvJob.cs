/*
 * Writes a preset button template element as one comma-separated line. It holds the ids, deletion
 * flag, element code and type, position and size, then the colours, text, font, alignment, image,
 * background settings and text key. Nothing is quoted, so text, font names and paths must not
 * contain commas, or the later columns shift.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetButtonTemplateElementCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetButtonTemplateElementCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiRMPresetButtonTemplateElementFile file = supportedFile as YapDigiRMPresetButtonTemplateElementFile;

            String line = String.Empty;
            line = line + file.PresetButtonTemplateElementId.ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            
            line = line + file.EId.ToString() + ",";
            line = line + file.PresetElementCode + ",";
            line = line + file.PresetType.ToString() + ",";

            // Coordinates and sizes are written with three decimals, and any comma separator is
            // replaced by a dot. For example, 12.5 formatted as "12,500" under a comma-decimal
            // culture is written as "12.500".
            line = line + String.Format("{0:0.000}", file.PositionX).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PositionY).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonWidth).Replace(",", ".") + ",";
            line = line + String.Format("{0:0.000}", file.PresetButtonHeight).Replace(",", ".") + ",";
            
            line = line + file.BgRgb.ToString() + ",";
            line = line + file.Text + ",";
            line = line + file.TextRgb.ToString() + ",";
            // The font style and alignment enums are written as their numeric values.
            line = line + ((Int32)file.TextFontStyle).ToString() + ",";
            line = line + file.TextFontName + ",";
            line = line + file.TextFontSize.ToString() + ",";
            line = line + ((Int32)file.TextAlign).ToString() + ",";
            line = line + file.ImagePath + ",";
            // The booleans become 1 or 0.
            line = line + (file.PicWHKeep ? 1 : 0).ToString() + ",";
            line = line + file.FontFilePath + ",";
            line = line + (file.BgRgbFading ? 1 : 0).ToString() + ",";
            line = line + file.BgArcWidth.ToString() + ",";
            line = line + file.BgArcHeight.ToString() + ",";
            // The last value has no trailing comma.
            line = line + file.TextKey.ToString();

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
