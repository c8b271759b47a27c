/*
 * Reads an already split second-name row into a YapDigiSecondNameFile. After the number in column
 * 3 come 18 font-code/text pairs starting at column 5, and each filled pair becomes one entry in
 * Names. Failures are caught and stored as corruption info.
 */
using System;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodeSecondNameCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeSecondNameCsvJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSecondNameFile result = new YapDigiSecondNameFile();
            int i = 0;
            try
            {
                i++; //Spare
                i++; //Separator
                i++; //'0'
                result.Number = int.Parse(fields[i++]);
                i++; //Flag for deleting;
                // The row must carry all 18 pairs, 41 columns in total. A shorter row throws
                // partway through, leaving the names read so far in Names and the file marked as
                // corrupted.
                for (int j = 0; j < 18; j++)
                {
                    // A pair is kept only when its font code is not "0" and its text is not empty;
                    // for example, the pair "0","Apple" is skipped.
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        YapDigiDeviceString secondName = new YapDigiDeviceString();
                        // The index moves past both slots of a taken pair; a skipped pair is
                        // stepped over below so that later pairs are still reached.
                        secondName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        secondName.Text = fields[i++];
                        result.Names.Add(secondName);
                    }
                    else
                    {
                        // Skipping moves the index by two, the same as taking a pair, so pair n
                        // always starts at column 5 + 2n.
                        i += 2;
                    }
                }
            }
            catch (Exception e)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }
            return result;
        }
    }
}
