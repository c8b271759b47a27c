/*
 * Writes a YapDigiSystemFile as one comma-separated line for the device. The line carries today's
 * date, an empty type, line number 0, record number 1 and the delete flag. The stored date and
 * time follow, split into six numeric fields. The line is encoded with the device's code page.
 */
using System;
using System.IO;
using System.Text;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SystemDateExport
{
    internal sealed class SystemFileWriter : Dps5600EncodeJobBase
    {
        public SystemFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiSystemFile systemFile = file as YapDigiSystemFile;
            string line = string.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ","; //Type of file
            line += "0" + ","; //Line number
            // The record number is always 1 for this file.
            line += "1" + ",";
            line += Convert.ToByte(systemFile.FlagForDeleting) + ",";
            // Parts are written without zero padding, each followed by a comma, so a time of
            // 9:07:03 ends the line with "9,7,3,".
            line += systemFile.SystemDateTime.Year.ToString() + ",";
            line += systemFile.SystemDateTime.Month + ",";
            line += systemFile.SystemDateTime.Day + ",";
            line += systemFile.SystemDateTime.Hour + ",";
            line += systemFile.SystemDateTime.Minute + ",";
            line += systemFile.SystemDateTime.Second + ",";

            // Flush is needed to push the buffered line into the stream before the method returns.
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }

    }
}
