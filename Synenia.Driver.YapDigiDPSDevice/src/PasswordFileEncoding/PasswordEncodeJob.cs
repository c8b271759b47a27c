/*
 * Writes a YapDigiPasswordFile as one comma-terminated line: today's date, two placeholder
 * columns, the password code, a deletion flag and six password columns. Each password column is
 * formatted by the inherited IntNumberToSpecialFormat with 4. The line is encoded with the
 * device's code page and flushed into outStream, which is left open.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice;

namespace PasswordFileEncoding
{
    internal sealed class PasswordEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public PasswordEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override void ProcessJob(YapDigiAbstractFile file, Stream outStream)
        {
            // A file of another type leaves source null, and reading PasswordCode throws.
            var source = file as YapDigiPasswordFile;

            string lineToWrite = string.Empty;

            lineToWrite += DateTime.Now.ToString("yyyyMMdd") + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += "0" + ",";

            lineToWrite += source.PasswordCode + ",";

            lineToWrite += Convert.ToByte(source.FlagForDeleting) + ",";

            lineToWrite += IntNumberToSpecialFormat(source.SModePassword, 4) + ",";
            lineToWrite += IntNumberToSpecialFormat(source.SchedulePassword, 4) + ",";
            lineToWrite += IntNumberToSpecialFormat(source.SModePassword, 4) + ",";
            lineToWrite += IntNumberToSpecialFormat(source.XModePassword, 4) + ",";
            lineToWrite += IntNumberToSpecialFormat(source.PModePassword, 4) + ",";
            lineToWrite += IntNumberToSpecialFormat(source.PModePassword, 4) + ",";

            var sw = new StreamWriter(outStream
                    , Encoding.GetEncoding((int)Device.EncodingCharacters)
                    );
            sw.WriteLine(lineToWrite);
            sw.Flush();
        }
    }
}
