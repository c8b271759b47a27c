/*
 * Writes a YapDigiMainGroupFile as one comma-terminated line in the column layout the main group
 * decoder reads: code in column 3, quoted name in column 5, code type in column 8 and linked
 * department in column 9. Today's date, a deletion flag and fixed placeholders fill the rest, and
 * the text is encoded with the device's code page.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;

namespace MainGroupFileEncoding
{
    internal sealed class MainGroupEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public MainGroupEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override void ProcessJob(YapDigiAbstractFile file, Stream outStream)
        {
            var source = file as YapDigiMainGroupFile;

            string lineToWrite = string.Empty;

            int value;

            lineToWrite += DateTime.Now.ToString("yyyyMMdd") + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += "0" + ",";

            lineToWrite += source.MainGroupCode + ",";

            lineToWrite += Convert.ToByte(source.FlagForDeleting) + ",";

            value = 100;

            string name = source.MainGroupName.Text;

            name = name.Replace("\"", "\"\"");

            int length = name.Length;

            if (length > value)
            {
                length = value;
                // Doubled quotes sit in adjacent pairs, so an odd quote count in the 100-character
                // prefix (an even Split piece count) means the cut falls inside a pair. One more
                // character is then dropped. Example: 99 letters followed by a doubled quote give
                // 2 pieces, so length becomes 99.
                if (name.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }

            lineToWrite += "\"";

            for (int i = 0; i < length; i++, value--)
            {
                lineToWrite += name[i].ToString();
            }

            lineToWrite += "\",";


            lineToWrite += "0" + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += (int)source.CodeType + ",";

            lineToWrite += source.LinkedDepartmentCode + ",";

            // The writer is flushed but not disposed, which leaves outStream open for the caller.
            var sw = new StreamWriter(outStream 
                    , Encoding.GetEncoding((int)Device.EncodingCharacters)
                    );
            sw.WriteLine(lineToWrite);
            sw.Flush();
        }
    }
}
