/*
 * Encodes a YapDigiTraceabilityTypeFile as a single CSV line. The columns are the current date, an
 * empty time, TableDrv 0, the type number, the deletion flag, the font-size code and a quoted name
 * of at most 80 characters. This is the layout the type decode job reads back. The line goes to
 * dataStream through a StreamWriter in the base class's CharacterEncoding and is flushed
 * immediately.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTraceabilityTypeCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilityTypeCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityTypeFile supportedMacro = supportedFile as YapDigiTraceabilityTypeFile;
            string lineToSend = String.Empty;
            // The date is taken from the local clock when the record is encoded, not from the
            // file.
            lineToSend += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineToSend += ","; // Time
            lineToSend += "0,"; // TableDrv
            lineToSend += supportedMacro.TypeNumber.ToString() + ",";
            // Convert.ToByte writes the flag as numeric text, so true becomes 1.
            lineToSend += Convert.ToByte(supportedMacro.FlagForDeleting).ToString() + ",";
            lineToSend += ((Int32)GetFontSize(supportedMacro.TypeName.FontSize)).ToString() + ",";
            int length = 80;
            string typeName = supportedMacro.TypeName.Text;
            // Doubling quotes first means the cap below counts the escaped characters.
            typeName = typeName.Replace("\"", "\"\""); // Escape " chars.
            int textLength = typeName.Length;
            if (textLength > length)
            {
                // Truncates to 80 characters. A 120-character name, for example, is sent as its
                // first 80.
                textLength = length;
            }
            lineToSend += "\"";
            for (int i = 0; i < textLength; i++)
            {
                lineToSend += typeName[i].ToString();
                length--;
            }
            lineToSend += "\",";
            // The stream stays open after this call because the writer is only flushed, never
            // disposed.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(lineToSend);
            streamWriter.Flush();
        }
    }
}
