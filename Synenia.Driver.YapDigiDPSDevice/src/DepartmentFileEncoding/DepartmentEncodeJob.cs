/*
 * Writes a YapDigiDepartmentFile as one comma-terminated line in the column layout the department
 * decoder reads: the code in column 3, the quoted name in column 5 and the code type in column 8.
 * Today's date, a deletion flag and fixed placeholders fill the other columns.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;

namespace DepartmentFileEncoding
{
    internal sealed class DepartmentEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public DepartmentEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override void ProcessJob(YapDigiAbstractFile file, Stream outStream)
        {
            // A file of another type leaves source null, and the first property read throws.
            var source = file as YapDigiDepartmentFile;

            string lineToWrite = string.Empty;

            int value;

            lineToWrite += DateTime.Now.ToString("yyyyMMdd") + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += "0" + ",";

            lineToWrite += source.DepartmentCode + ",";

            lineToWrite += Convert.ToByte(source.FlagForDeleting) + ",";

            value = 100;

            string name = source.DepartmentName.Text;

            name = name.Replace("\"", "\"\"");

            int length = name.Length;

            if (length > value)
            {
                length = value;
                // After doubling, quotes always come in adjacent pairs, so an odd quote count in
                // the first 100 characters means the cut splits a pair. Split then returns an even
                // number of pieces, and one more character is dropped. Example: 99 letters
                // followed by a doubled quote leave one quote inside the cut, giving 2 pieces, so
                // length becomes 99.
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

            // The writer is flushed but not disposed, so outStream stays open for the caller.
            var sw = new StreamWriter(outStream 
                    , Encoding.GetEncoding((int)Device.EncodingCharacters)
                    );
            sw.WriteLine(lineToWrite);
            sw.Flush();
        }
    }
}
