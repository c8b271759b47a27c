/*
 * Writes a YapDigiSlaughterhouseFile to the stream as one DPS5600 CSV line. The line has the date
 * header, the slaughterhouse number, the delete flag and the linked country, then one font code
 * and one quoted name. It matches the field order that the slaughterhouse decode job reads, from
 * field 3 to field 7. supportedFile must be a YapDigiSlaughterhouseFile, or file is null and the
 * first member access throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeSlaughterhouseCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeSlaughterhouseCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSlaughterhouseFile file = supportedFile as YapDigiSlaughterhouseFile;
            string info = string.Empty;
            // The header gives today's date as yyyyMMdd, an empty field and "0", which puts the
            // number in field 3.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SlaughterhouseNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The linked country is written as a plain integer in field 5, just before the font
            // code.
            info += file.LinkedSlaughterhouseCountry.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += ((int)(GetFontSize(file.SlaughterhouseName.FontSize))).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The name has an 80-character cap, lower than the 110 used for list entries.
            int maxLength = 80;
            string name = file.SlaughterhouseName.Text;
            // Doubling the quotes first means that a name like `A"B` is written as `A""B` and
            // counted as four characters against the cap.
            name = name.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
            int actualLength = name.Length;
            if (actualLength > maxLength)
            {
                actualLength = maxLength;
            }
            info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation;
            for (int j = 0; j < actualLength; j++)
            {
                info += name[j];
                maxLength--;
            }
            info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterSeparator;
            // WriteLine ends the record with a line break, and Flush moves it into dataStream
            // without closing the stream.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
