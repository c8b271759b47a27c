/*
 * Writes a YapDigiSecondNameFile to the stream as one DPS5600 CSV line. The line has a header of
 * today's date, an empty field, "0", the file's number and its delete flag, then a font-size and
 * quoted-text pair for every one of Max40NameStrings slots, then two more empty fields. The whole
 * line is built as a string and written once in the base class's CharacterEncoding. supportedFile
 * must be a YapDigiSecondNameFile, because any other type leaves file null and the first member
 * access throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeSecondNameCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeSecondNameCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSecondNameFile file = supportedFile as YapDigiSecondNameFile;
            string info = string.Empty;
            // The date uses DateTime.Now in the form yyyyMMdd, so the line reflects the moment it
            // is encoded, not a value stored in the file.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.Number.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // Convert.ToByte turns the boolean into "1" for true and "0" for false.
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.Names.Count;
            YapDigiDeviceString currentString;
            // The loop always runs for every slot, so the field count does not depend on how many
            // names the file holds.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max40NameStrings; i++)
            {
                if (i < countToWrite)
                {
                    // The 110-character cap applies to the text after quote doubling, so a name of
                    // 120 plain characters is cut to its first 110.
                    maxLength = 110;
                    currentString = file.Names[i];
                    // Quotes inside the text are doubled in a local copy, so `5"A` becomes `5""A`
                    // and the list item keeps its own text.
                    string escapedText = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = escapedText.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The font size goes through the base class's GetFontSize and is written as
                    // its integer value before the quoted text.
                    info += ((int)(GetFontSize(currentString.FontSize))).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation;
                    for (int j = 0; j < actualLength; j++)
                    {
                        info += escapedText[j];
                        maxLength--;
                    }
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
                else
                {
                    // A slot past the end of Names is written as two empty fields, which keeps its
                    // font and text positions.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // These two extra separators end the line with two empty fields after the last slot.
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            // Flush pushes the buffered line into dataStream. The writer is not disposed, so
            // dataStream stays open for the caller.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
