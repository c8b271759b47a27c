/*
 * Writes a preset button template as one CSV line: code, deletion flag, width and height. Width
 * and height use the invariant culture, so decimals always use a dot. The line is written in the
 * base class's CharacterEncoding and flushed, and the writer is never disposed, so the caller's
 * stream is left open.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePresetButtonTemplateCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePresetButtonTemplateCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiRMPresetButtonTemplateFile file = supportedFile as YapDigiRMPresetButtonTemplateFile;

            String line = String.Empty;
            line = line + file.PresetBtnTemplateCode + ",";
            // Convert.ToByte turns the boolean flag into 0 or 1.
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + file.PresetButtonWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
            line = line + file.PresetButtonHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
