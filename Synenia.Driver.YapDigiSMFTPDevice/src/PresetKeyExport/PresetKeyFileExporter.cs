/*
 * Serializes one preset key record as a single comma-separated line, with the delete flag written
 * as 1 or 0 and the status mapped to the device's code. The line ends with an empty field, which
 * PresetKeyImport skips. It is written in the device's code page and flushed without disposing the
 * writer, which leaves the caller's stream open.
 */
using System;
using System.Text;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using SmftpEncoding;

namespace PresetKeyExport
{
    internal sealed class PresetKeyFileExporter : SmftpEncodeJobBase
    {
        public PresetKeyFileExporter(YapDigiAbstractDevice device) : 
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile data, Stream stream)
        {
            YapDigiPresetKeyFile file = (data as YapDigiPresetKeyFile);

            string line = string.Empty;
            line += file.PageNumber.ToString() + ",";
            line += file.PresetNumber.ToString() + ",";
            line += Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line += file.PresetKeySwitch.ToString() + ",";
            // The record's status is converted to the device enum and written as its integer
            // value.
            line += ((int)ToSmftpPresetStatus(file.PresetStatus)).ToString() + ",";
            line += ",";

            StreamWriter writer = new StreamWriter(stream, 
                Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
