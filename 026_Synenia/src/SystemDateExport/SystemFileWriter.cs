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
    /// <summary>
    /// Writes the system date and time as one line with the time split into separate numeric
    /// fields.
    /// </summary>
    internal sealed class SystemFileWriter : Dps5600EncodeJobBase
    {
        public SystemFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiSystemFile rfile = file as YapDigiSystemFile;
            string ejsstr = string.Empty;
            ejsstr += DateTime.Now.ToString("yyyyMMdd") + ",";
            ejsstr += "" + ","; //Type of file
            ejsstr += "0" + ","; //Line number
            // The record number is always 1 here.
            ejsstr += "1" + ",";
            ejsstr += Convert.ToByte(rfile.FlagForDeleting) + ",";
            ejsstr += rfile.SystemDateTime.Year.ToString() + ",";
            // Month, day and the time fields are written without leading zeros, so 5 minutes past
            // 9 gives "9,5".
            ejsstr += rfile.SystemDateTime.Month + ",";
            ejsstr += rfile.SystemDateTime.Day + ",";
            ejsstr += rfile.SystemDateTime.Hour + ",";
            ejsstr += rfile.SystemDateTime.Minute + ",";
            ejsstr += rfile.SystemDateTime.Second + ",";

            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(ejsstr);
            sw.Flush();
        }

    }
}
