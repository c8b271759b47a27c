/*
 * Writes a YapDigiThirdTextFile to the stream as one DPS5600 CSV line. The line has a header of
 * today's date, an empty field, "0", the text number and the delete flag, followed by
 * Max5TextLines font-size and quoted-text pairs. Each pair comes from TextNames in list order, and
 * empty pairs fill the rest. supportedFile must be a YapDigiThirdTextFile, because otherwise file
 * is null and the header line throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeThirdTextCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeThirdTextCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiThirdTextFile file = supportedFile as YapDigiThirdTextFile;
            string info = string.Empty;
            // The first field is today's date from the local clock in yyyyMMdd form. An empty
            // field and "0" follow, so TextNumber is in field 3.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.TextNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The delete flag is written as "1" when true and "0" when false.
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.TextNames.Count;
            YapDigiDeviceString currentString;
            // A fixed number of pairs is written, so two lines in TextNames give two filled pairs
            // followed by empty ones.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max5TextLines; i++)
            {
                if (i < countToWrite)
                {
                    // Escaped text is copied up to 110 characters, and the limit is reset for
                    // every line.
                    maxLength = 110;
                    currentString = file.TextNames[i];
                    // Doubling the quotes is done on a copy of the stored line, so `"` becomes `""`.
                    string escapedText = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = escapedText.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The font code is taken from the base class's GetFontSize and written as an
                    // integer field.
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
                    // Each unused slot is written as an empty font field and an empty text field.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // The finished line is written in CharacterEncoding and flushed into dataStream, which
            // stays open because the writer is not disposed.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
