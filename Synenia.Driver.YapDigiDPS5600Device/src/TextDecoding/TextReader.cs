/*
 * Parses a text record into a YapDigiTextFile. The text number comes from index 3. Forty
 * font-size/text pairs are then read from index 5, and each filled pair is appended to TextNames
 * in order. Errors mark the file corrupted instead of propagating.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPS5600Device;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace TextDecoding
{
    internal sealed class TextReader : Dps5600FormatJob
    {
        public TextReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string jobLine)
        {
            YapDigiTextFile tfile = new YapDigiTextFile();
            int param = 0;
            string[] headers = YapCSVKontroler.Interpretuj(jobLine, ',').ToArray();
            try
            {
                // The leading date, type and line-number fields are skipped.
                param++;
                param++;
                param++;
                tfile.TextNumber = int.Parse(headers[param++]);
                // The delete flag at index 4 isn't read.
                param++;
                // Forty pairs cover indexes 5 to 84, so a full record has 85 fields.
                for (int i = 0; i < 40; i++)
                {
                    // Pairs whose font size is "0" or whose text is empty are skipped; the
                    // writer's ",," slots give an empty font field and empty text, so they are
                    // skipped too.
                    if (headers[param] != "0" && headers[param + 1] != string.Empty)
                    {
                        YapDigiDeviceString textName = new YapDigiDeviceString();
                        textName.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)(int.Parse(headers[param++])));
                        textName.Text = headers[param++];
                        tfile.TextNames.Add(textName);
                    }
                    else
                    {
                        param += 2;
                    }
                }
            }
            catch (Exception Exception)
            {
                tfile.IsCorrupted = true;
                // Names added before the error remain in TextNames alongside the corrupted flag.
                tfile.CorruptedInfo = "i: " + param.ToString() + " - " + Exception;
            }

            return tfile;
        }
    }
}
