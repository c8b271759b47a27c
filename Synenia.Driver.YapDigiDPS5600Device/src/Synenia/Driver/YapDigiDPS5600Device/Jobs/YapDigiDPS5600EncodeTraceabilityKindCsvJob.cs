/*
 * Encodes a YapDigiTraceabilityKindFile as a single CSV line. The columns are today's date, an
 * empty time, TableDrv 0, the kind number, the deletion flag, the font-size code and the quoted,
 * escaped name of at most 80 characters. This is the column order the kind decode job reads. The
 * line is flushed into dataStream through a StreamWriter using the base class's CharacterEncoding.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTraceabilityKindCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilityKindCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityKindFile supportedMacro = supportedFile as YapDigiTraceabilityKindFile;
            string lineToSend = String.Empty;
            // The date is the local date at the time of encoding.
            lineToSend += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineToSend += ","; // Time
            lineToSend += "0,"; // TableDrv
            lineToSend += supportedMacro.KindNumber.ToString() + ",";
            lineToSend += Convert.ToByte(supportedMacro.FlagForDeleting).ToString() + ",";
            // GetFontSize here maps the name's FontSize back to a device code, and the cast writes
            // it as an integer.
            lineToSend += ((Int32)GetFontSize(supportedMacro.KindName.FontSize)).ToString() + ",";
            int length = 80;
            string kindName = supportedMacro.KindName.Text;
            // Quotes are doubled first, and the cap below then applies to the escaped text.
            kindName = kindName.Replace("\"", "\"\""); // Escape " chars.
            int textLength = kindName.Length;
            if (textLength > length)
            {
                // Names longer than 80 characters are truncated, not refused, so the device
                // receives at most 80 characters between the quotes.
                textLength = length;
            }
            lineToSend += "\"";
            for (int i = 0; i < textLength; i++)
            {
                lineToSend += kindName[i].ToString();
                length--;
            }
            lineToSend += "\",";
            // Each call creates a new writer on the same stream. Flushing without disposing leaves
            // the stream open for further records.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(lineToSend);
            streamWriter.Flush();
        }
    }
}
