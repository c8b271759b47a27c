/*
 * Writes a YapDigiShopNameFile to the stream as one DPS5600 CSV line. The line has a header of
 * today's date, an empty field, "0", the shop number and the delete flag, followed by a font-size
 * and quoted-text pair for each of Max18NameStrings slots. The decode job for shop names reads the
 * same layout, with the pairs starting at field 5. A supportedFile of another type makes the
 * as-cast yield null, so the header line throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeShopNameCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeShopNameCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiShopNameFile file = supportedFile as YapDigiShopNameFile;
            string info = string.Empty;
            // The first field is the current local date as eight digits, year then month then day.
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.ShopNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The delete flag becomes "1" or "0" through Convert.ToByte.
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.Names.Count;
            YapDigiDeviceString currentString;
            // All slots are written whether or not names exist, so the line always has the same
            // number of fields.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max18NameStrings; i++)
            {
                if (i < countToWrite)
                {
                    // At most 110 characters of the escaped text are copied. The cap is counted
                    // after quotes are doubled, so quote characters use up the limit twice as
                    // fast.
                    maxLength = 110;
                    currentString = file.Names[i];
                    // Doubling the quotes is done on a copy of the stored name, so `"X"` becomes `""X""`.
                    string escapedText = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = escapedText.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The device font code comes from GetFontSize in the base class and is written
                    // as a number.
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
                    // A missing name becomes an empty font field and an empty text field.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // The line is written with WriteLine in CharacterEncoding and flushed. dataStream is
            // left open because the writer is not disposed.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
