/*
 * Writes a YapDigiSecondTextFile to the stream as one DPS5600 CSV line. The line has the date
 * header, the text number and the delete flag, then Max5TextLines font-size and quoted-text pairs,
 * which mirrors what the matching text decode job reads from field 5 on. The string is built up in
 * full and then written once through a StreamWriter in CharacterEncoding. A supportedFile of
 * another type leaves file null, and the header line throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTextCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTextCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSecondTextFile file = supportedFile as YapDigiSecondTextFile;
            string info = string.Empty;
            // The header is the date when the line is encoded, as yyyyMMdd, then an empty field
            // and "0".
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.TextNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // Convert.ToByte maps the flag to "1" or "0".
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.TextNames.Count;
            YapDigiDeviceString currentString;
            // Exactly Max5TextLines pairs are written. Entries in TextNames beyond that count are
            // not written.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max5TextLines; i++)
            {
                if (i < countToWrite)
                {
                    // The 110-character cap is applied after quote doubling, so a line of 110
                    // characters that contains one quote loses its last character.
                    maxLength = 110;
                    currentString = file.TextNames[i];
                    // Quotes are doubled in a local copy of the text, so `a"b` becomes `a""b`.
                    string text = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = text.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // GetFontSize converts the stored size, and the result is written as a number
                    // ahead of the quoted text.
                    info += ((int)(GetFontSize(currentString.FontSize))).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation;
                    for (int j = 0; j < actualLength; j++)
                    {
                        info += text[j];
                        maxLength--;
                    }
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
                else
                {
                    // Slots without a line become two empty fields.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // Flush pushes the line into dataStream. The writer is not disposed, so the caller
            // keeps the stream open.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
