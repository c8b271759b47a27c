/*
 * Encodes a YapDigiTraceabilityCategoryFile as a single CSV line on dataStream. The columns are
 * the current date, an empty time, TableDrv 0, the category number, the deletion flag, the
 * font-size code and a quoted name of at most 80 characters. This is the same layout the category
 * decode job parses. The line is written and flushed through a StreamWriter in the base class's
 * CharacterEncoding.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTraceabilityCategoryCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilityCategoryCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityCategoryFile supportedMacro = supportedFile as YapDigiTraceabilityCategoryFile;
            string lineToSend = String.Empty;
            // The yyyyMMdd stamp is taken from the local clock each time a record is encoded.
            lineToSend += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineToSend += ","; // Time
            lineToSend += "0,"; // TableDrv
            lineToSend += supportedMacro.CategoryNumber.ToString() + ",";
            // The flag is written as numeric text through Convert.ToByte, so true becomes 1.
            lineToSend += Convert.ToByte(supportedMacro.FlagForDeleting).ToString() + ",";
            lineToSend += ((Int32)GetFontSize(supportedMacro.CategoryName.FontSize)).ToString() + ",";
            int length = 80;
            string categoryName = supportedMacro.CategoryName.Text;
            // Escaping happens before truncation. A name of 79 letters plus one quote becomes 81
            // characters and is then cut to 80.
            categoryName = categoryName.Replace("\"", "\"\""); // Escape " chars.
            int textLength = categoryName.Length;
            if (textLength > length)
            {
                textLength = length;
            }
            lineToSend += "\"";
            // Copies at most textLength characters, which is never more than 80.
            for (int i = 0; i < textLength; i++)
            {
                lineToSend += categoryName[i].ToString();
                length--;
            }
            lineToSend += "\",";
            // Disposing the writer would close the underlying stream, so it is only flushed, and
            // dataStream stays open for the caller.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(lineToSend);
            streamWriter.Flush();
        }
    }
}
