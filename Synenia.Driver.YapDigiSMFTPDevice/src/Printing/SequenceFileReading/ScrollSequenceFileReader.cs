/*
 * Decodes a scroll sequence line into its number and three scroll text entries of four integers
 * each: message group, file, scroll and speed. Column 1 is skipped, so the entries sit in columns
 * 2 to 5, 6 to 9 and 10 to 13.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.SequenceFileReading
{
    internal sealed class ScrollSequenceFileReader : SmftpDecodeJobBase
    {
        public ScrollSequenceFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiScrollSequenceFile toReturn = new YapDigiScrollSequenceFile();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                toReturn.ScrollSequenceNumber = int.Parse(csv[index++]);
                index++;
                for (int i = 0; i < 3; i++)
                {
                    YapDigiScrollText toAdd = new YapDigiScrollText();
                    toAdd.MessageGroup = int.Parse(csv[index++]);
                    toAdd.File = int.Parse(csv[index++]);
                    toAdd.Scroll = int.Parse(csv[index++]);
                    toAdd.Speed = int.Parse(csv[index++]);
                    // Each entry is added once it is complete, so a failure in the third entry
                    // leaves the first two in ScrollTexts on the corrupted result.
                    toReturn.ScrollTexts.Add(toAdd);
                }
            }
            catch (System.Exception ex)
            {
                toReturn.IsCorrupted = true;
                toReturn.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }
            return toReturn;
        }
    }
}
