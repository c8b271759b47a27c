/*
 * Writes a YapDigiTextFile to the stream as one DPS5600 CSV line. The line has a header of today's
 * date, an empty field, "0", the text number and the delete flag, then a font-size and quoted-text
 * pair for each of Max40TextLines slots. TextNames fills the slots in order, and the rest are
 * written as empty pairs. supportedFile must be a YapDigiTextFile, or file is null and the header
 * line throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTextCSVJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTextCSVJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTextFile file = supportedFile as YapDigiTextFile;
            string info = string.Empty;
            // The leading fields are the local date as yyyyMMdd, an empty field and "0". They fill
            // fields 0 to 2, so TextNumber lands in field 3.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.TextNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The delete flag is written as the byte value of the boolean, either "1" or "0".
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.TextNames.Count;
            YapDigiDeviceString currentString;
            // The loop covers all Max40TextLines slots regardless of TextNames.Count, so the
            // number of fields is fixed.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max40TextLines; i++)
            {
                if (i < countToWrite)
                {
                    // Each line is capped at 110 characters of its escaped text, and the cap is
                    // reset for every slot.
                    maxLength = 110;
                    currentString = file.TextNames[i];
                    // Quotes are doubled in a local copy of the text, so `a"b` becomes `a""b`.
                    string escapedText = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = escapedText.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The base class's GetFontSize maps the stored font size. Its integer value is
                    // written before the quoted text.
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
                    // An empty pair, made of two separators, stands in for each slot beyond
                    // TextNames.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // After WriteLine, Flush writes the line to dataStream. The stream stays open because
            // the writer is not disposed.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
