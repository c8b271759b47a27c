/*
 * Reads one split DPS5600 CSV record into a YapDigiSecondTextFile, which holds a text number and
 * up to Max5TextLines lines, each with a font size. Parse and index errors are caught and recorded
 * on the file instead of escaping.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeTextCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTextCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSecondTextFile file = new YapDigiSecondTextFile();
            int i = 0;
            try
            {
                // Fields 0 to 2 are not used. Field 3 is TextNumber and field 4 is not used, so i
                // is 5 when the first line pair is read.
                i++;
                i++;
                i++;
                file.TextNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tmp;
                for (int j = 0; j < YapDigiDPS5600CSVFile.Max5TextLines; j++)
                {
                    // The line is added only when the font field is not "0" and the text is
                    // non-empty. A skipped slot still advances i by two, so later slots are not
                    // shifted.
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        tmp = new YapDigiDeviceString();
                        tmp.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        tmp.Text = fields[i++];
                        file.TextNames.Add(tmp);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message starts with the index reached. After a failed fields[i++] read that
                // index is one past the failing field.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
