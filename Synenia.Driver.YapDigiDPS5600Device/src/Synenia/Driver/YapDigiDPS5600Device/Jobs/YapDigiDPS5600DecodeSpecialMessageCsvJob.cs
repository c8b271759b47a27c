/*
 * Decodes one split DPS5600 CSV record into a YapDigiSpecialMessageFile, which holds a message
 * number followed by up to Max18NameStrings font-size and text pairs. Malformed input does not
 * throw. It sets IsCorrupted and keeps the pairs already added.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeSpecialMessageCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeSpecialMessageCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSpecialMessageFile file = new YapDigiSpecialMessageFile();
            int i = 0;
            try
            {
                // The first three fields are not read. Field 3 is the message number and field 4
                // is skipped, so the pairs begin at index 5.
                i++;
                i++;
                i++;
                file.SpecialMessageNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tmp;
                for (int j = 0; j < YapDigiDPS5600CSVFile.Max18NameStrings; j++)
                {
                    // A pair is taken only when its font field is not "0" and its text is not
                    // empty. Otherwise both fields are stepped over, so the slot positions stay
                    // fixed.
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        tmp = new YapDigiDeviceString();
                        tmp.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        tmp.Text = fields[i++];
                        file.SpecialMessageNames.Add(tmp);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                // A record too short for all slots throws IndexOutOfRangeException here.
                // CorruptedInfo holds the index reached and the full exception text.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
