/*
 * Decodes one split DPS5600 CSV record into a YapDigiStorageTemperatureFile, which holds a
 * temperature number and up to Max18NameStrings named lines with font sizes. Bad input is caught
 * and turned into a corrupted file rather than an exception.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeStorageTemperatureCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeStorageTemperatureCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiStorageTemperatureFile file = new YapDigiStorageTemperatureFile();
            int i = 0;
            try
            {
                // Indexes 0 to 2 are skipped, index 3 is parsed as the number and index 4 is
                // skipped, which leaves i at 5 for the first pair.
                i++;
                i++;
                i++;
                file.TemperatureNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tmp;
                for (int j = 0; j < YapDigiDPS5600CSVFile.Max18NameStrings; j++)
                {
                    // A slot counts only if its font field is not "0" and its text is non-empty.
                    // Either way i ends two fields further on, so the slot at loop step j always
                    // starts at 5 + 2j.
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        tmp = new YapDigiDeviceString();
                        tmp.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        tmp.Text = fields[i++];
                        file.TemperatureNames.Add(tmp);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                // A text field is not parsed, so only a non-numeric number or font field, or a
                // record with too few fields, gets here.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
