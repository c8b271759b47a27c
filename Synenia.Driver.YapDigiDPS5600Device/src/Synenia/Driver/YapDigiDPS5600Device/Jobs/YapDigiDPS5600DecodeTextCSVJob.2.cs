/*
 * Reads one split DPS5600 CSV record into a YapDigiTextFile, which holds a text number and up to
 * Max40TextLines font-size and text pairs. Any exception during parsing is caught and leaves the
 * file flagged as corrupted with the lines already read.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeTextCSVJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTextCSVJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTextFile file = new YapDigiTextFile();
            int i = 0;
            try
            {
                // The three leading fields are ignored. Field 3 becomes TextNumber and field 4 is
                // ignored, so line pairs start at index 5.
                i++;
                i++;
                i++;
                file.TextNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tmp;
                for (int j = 0; j < YapDigiDPS5600CSVFile.Max40TextLines; j++)
                {
                    // Each line needs two fields. A "0" font field or an empty text skips the
                    // line, so "2","Hello" adds one entry and "0","" adds none.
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
                // Lines added before the failure stay in TextNames, so a corrupted file can still
                // hold part of the content.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
