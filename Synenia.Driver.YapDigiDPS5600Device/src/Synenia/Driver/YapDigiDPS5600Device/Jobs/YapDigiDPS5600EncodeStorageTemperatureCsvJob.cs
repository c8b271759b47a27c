/*
 * Writes a YapDigiStorageTemperatureFile to the stream as one DPS5600 CSV line. The line has a
 * header of today's date, an empty field, "0", the temperature number and the delete flag, then a
 * font-size and quoted-text pair for each of Max18NameStrings slots. TemperatureNames supplies the
 * pairs in list order, and missing entries become empty pairs. supportedFile must be a
 * YapDigiStorageTemperatureFile, because with any other type file is null and the header line
 * throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeStorageTemperatureCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeStorageTemperatureCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiStorageTemperatureFile file = supportedFile as YapDigiStorageTemperatureFile;
            string info = string.Empty;
            // The first three fields are the current date in the form yyyyMMdd, an empty field and
            // "0". The temperature number comes next, in field 3.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.TemperatureNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // FlagForDeleting is written as "1" for true and "0" for false.
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.TemperatureNames.Count;
            YapDigiDeviceString currentString;
            // Every slot is emitted, so the line length in fields is the same for a file with no
            // names as for a full one.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max18NameStrings; i++)
            {
                if (i < countToWrite)
                {
                    // Text longer than 110 characters after escaping is cut, so a 115-character
                    // line keeps its first 110.
                    maxLength = 110;
                    currentString = file.TemperatureNames[i];
                    // Doubling the quotes escapes a copy of the text, so `5"C` is written as `5""C`.
                    string text = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = text.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The stored font size is converted by GetFontSize and written as its integer
                    // value.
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
                    // An unused slot is written as two empty fields, so the following slots keep
                    // their positions.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // The line is written in the base class's CharacterEncoding and flushed. The writer is
            // not disposed, which leaves dataStream open.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
