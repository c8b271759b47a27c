/*
 * Encodes a searching-word file as one CSV row: today's date, spare, 0, word number, deletion
 * flag, font code, and the word quoted and capped at 24 characters. These are the columns the
 * searching-word decoder reads.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodeSearchingWordCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeSearchingWordCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSearchingWordFile searchingWord = supportedFile as YapDigiSearchingWordFile;

            string result = string.Empty;
            result += DateTime.Now.ToString("yyyyMMdd") + ",";
            result += ",";//Spare
            result += "0,";//Separator
            result += searchingWord.WordNumber + ",";
            // No spare column comes before the font code here, unlike the production-method row.
            result += ((Byte)Convert.ToByte(searchingWord.FlagForDeleting)).ToString() + ",";
            result += ((int)GetFontSize(searchingWord.WordName.FontSize)).ToString() + ",";

            // 24 bytes
            int stringLength = 24;
            string strName = searchingWord.WordName.Text;
            {
                // Quotes are doubled before the cap, so a 24-character word containing quotes
                // loses its last characters; one quote drops one character.
                strName = strName.Replace("\"", "\"\"");

                int len = strName.Length;
                if (len > stringLength)
                {
                    len = stringLength;
                }
                result += "\"";
                for (int k = 0; k < len; k++)
                {
                    result += strName[k];
                    stringLength--;
                }
                result += "\",";
            }

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            // The writer is only flushed, so the caller's stream remains open and positioned after
            // the row.
            streamWriter.WriteLine(result);
            streamWriter.Flush();
        }
    }
}
