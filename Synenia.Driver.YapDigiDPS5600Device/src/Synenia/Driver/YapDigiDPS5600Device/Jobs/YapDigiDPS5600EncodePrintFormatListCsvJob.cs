/*
 * Encodes a print-format list entry as one CSV row: date, empty spare, constant 0, format number,
 * deletion flag, another spare, and the quoted name capped at 30 characters. The ref-string
 * overload runs the stream overload into memory and appends the row, without its line ending, to
 * the caller's string.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodePrintFormatListCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodePrintFormatListCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            MemoryStream tempStream = new MemoryStream();

            // The stream overload writes with WriteLine, so the row ends in a line break that is
            // trimmed below.
            ProcessJob(supportedFile, tempStream);

            tempStream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(tempStream, CharacterEncoding);
            // The text is appended, so anything already in dataString stays in front of the new
            // row.
            dataString += sr.ReadToEnd().TrimEnd(new char[] { '\r', '\n' });
            tempStream.Close();
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPrintFormatListFile PrintFormat = supportedFile as YapDigiPrintFormatListFile;

            string result = string.Empty;
            // The date column is today's date from the local clock, not a value stored on the
            // file.
            result += DateTime.Now.ToString("yyyyMMdd") + ",";
            result += ",";//Spare
            result += "0,";//Separator
            result += PrintFormat.PrintFormatNumber + ",";
            result += ((Byte)Convert.ToByte(PrintFormat.FlagForDeleting)).ToString() + ",";
            result += ",";//Spare

            // 30 bytes
            int stringLength = 30;
            string strName = PrintFormat.PrintFormatName.Text;
            {
                // Quotes are doubled before the limit is applied, so each embedded quote costs two
                // of the 30 characters. A 29-character name with one quote becomes 30 characters
                // and fits exactly.
                strName = strName.Replace("\"", "\"\"");

                int len = strName.Length;
                if (len > stringLength)
                {
                    len = stringLength;
                }
                result += "\"";
                for (int k = 0; k < len; k++)
                {
                    result += strName[k];
                    stringLength--;
                }
            }
            // The comma after the closing quote leaves an empty final column.
            result += "\",";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(result);
            streamWriter.Flush();
        }
    }
}
