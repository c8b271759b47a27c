using System;
using System.Text;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using SmftpEncoding;

namespace PresetKeyExport
{
    /// <summary>
    /// Encodes a preset key file as a single line in the device encoding.
    /// </summary>
    internal sealed class PresetKeyFileExporter : SmftpEncodeJobBase
    {
        public PresetKeyFileExporter(YapDigiAbstractDevice device) : 
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile data, Stream stream)
        {
            YapDigiPresetKeyFile file = (data as YapDigiPresetKeyFile);

            string obj = string.Empty;
            obj += file.PageNumber.ToString() + ",";
            obj += file.PresetNumber.ToString() + ",";
            // Delete flag as 1 or 0 in third position, which the importer skips.
            obj += Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            obj += file.PresetKeySwitch.ToString() + ",";
            obj += ((int)ToSmftpPresetStatus(file.PresetStatus)).ToString() + ",";
            // A trailing empty field keeps the field count the importer expects.
            obj += ",";

            StreamWriter writer = new StreamWriter(stream, 
                Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            writer.WriteLine(obj);
            writer.Flush();
        }
    }
}
