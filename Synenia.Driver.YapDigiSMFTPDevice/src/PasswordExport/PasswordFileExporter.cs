/*
 * Serializes one password record as a single comma-separated line and writes it to the caller's
 * stream in the device's code page. The code, delete flag and six mode passwords are each followed
 * by a comma, so the line ends with a trailing comma. PasswordImport reads the fields back in this
 * same order.
 */
using System;
using System.Text;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using SmftpEncoding;

namespace PasswordExport
{
    internal sealed class PasswordFileExporter : SmftpEncodeJobBase
    {
        public PasswordFileExporter(YapDigiAbstractDevice device) :
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile data, Stream stream)
        {
            YapDigiPasswordFile file = (data as YapDigiPasswordFile);

            string line = string.Empty;
            line += file.PasswordCode + ",";
            // Convert.ToByte turns the boolean into 1 or 0.
            line += Convert.ToByte(file.FlagForDeleting) + ",";
            line += file.XModePassword + ",";
            line += file.SModePassword + ",";
            line += file.ZModePassword + ",";
            line += file.PModePassword + ",";
            line += file.UModePassword + ",";
            line += file.RModePassword + ",";

            StreamWriter writer = new StreamWriter(stream,
                Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            writer.WriteLine(line);
            // Only flushing leaves the caller's stream open; disposing the writer would close it
            // too.
            writer.Flush();
        }
    }
}
