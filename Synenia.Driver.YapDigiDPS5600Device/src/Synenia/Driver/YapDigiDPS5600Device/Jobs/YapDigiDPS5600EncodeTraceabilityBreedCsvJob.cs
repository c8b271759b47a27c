/*
 * Encodes a YapDigiTraceabilityBreedFile as a single CSV line written to dataStream. The columns
 * are today's date, an empty time, TableDrv 0, the breed number, the deletion flag, the font-size
 * code and the quoted name. This is the same column order the breed decode job reads. The line is
 * built as a string first and then written and flushed through a StreamWriter that uses the base
 * class's CharacterEncoding.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTraceabilityBreedCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilityBreedCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityBreedFile supportedMacro = supportedFile as YapDigiTraceabilityBreedFile;
            string lineToSend = String.Empty;
            // The date comes from the local clock at the moment of encoding, not from the file
            // being sent.
            lineToSend += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineToSend += ","; // Time
            lineToSend += "0,"; // TableDrv
            lineToSend += supportedMacro.BreedNumber.ToString() + ",";
            // Convert.ToByte writes the flag as numeric text, so a true value would appear as 1.
            lineToSend += Convert.ToByte(supportedMacro.FlagForDeleting).ToString() + ",";
            lineToSend += ((Int32)GetFontSize(supportedMacro.BreedName.FontSize)).ToString() + ",";
            int length = 80;
            // Quotes are doubled before the length cap is applied, so every quote in the name uses
            // two of the 80 characters.
            string breedName = supportedMacro.BreedName.Text;
            breedName = breedName.Replace("\"", "\"\""); // Escape " chars.
            int textLength = breedName.Length;
            // A longer name is cut rather than rejected. A 100-character name, for example, sends
            // only its first 80 characters.
            if (textLength > length)
            {
                textLength = length;
            }
            lineToSend += "\"";
            for (int i = 0; i < textLength; i++)
            {
                lineToSend += breedName[i].ToString();
                length--;
            }
            // The comma after the closing quote leaves an empty final column on the line.
            lineToSend += "\",";
            // The writer is flushed but never disposed, so dataStream stays open and remains owned
            // by the caller.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(lineToSend);
            streamWriter.Flush();
        }
    }
}
