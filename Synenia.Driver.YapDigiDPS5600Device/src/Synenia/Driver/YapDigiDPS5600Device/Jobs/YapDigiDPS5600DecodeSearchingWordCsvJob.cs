/*
 * Reads an already split searching-word row into a YapDigiSearchingWordFile: the word number from
 * column 3, the font code from column 5 and the word text from column 6. These are the columns the
 * searching-word encoder writes. Any exception is caught and stored on the result as corruption
 * info.
 */
using System;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodeSearchingWordCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeSearchingWordCsvJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSearchingWordFile result = new YapDigiSearchingWordFile();
            int i = 0;
            try
            {
                i++; //Spare
                i++; //Separator
                i++; //'0'
                result.WordNumber = int.Parse(fields[i++]);
                // Unlike the production-method row, no spare column sits between the deletion flag
                // and the font code.
                i++; //Flag for deleting;
                YapDigiDeviceString searchingWord = new YapDigiDeviceString();
                searchingWord.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                searchingWord.Text = fields[i++];
                result.WordName = searchingWord;
            }
            catch (Exception e)
            {
                // The stored index is one past the column that failed, so it reads "i: 6" when
                // column 5 holds a non-numeric font code.
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }
            return result;
        }
    }
}
