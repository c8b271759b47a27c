/*
 * Decodes a scrolling message line. The message number comes from column 0, column 1 is skipped,
 * and the text is taken unchanged from column 2 as YapCSVKontroler.Interpretuj returns it. A line
 * with fewer than three columns or a non-numeric number yields a result marked corrupted.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.MessageFileReading
{
    internal sealed class ScrollingMessageFileReader : SmftpDecodeJobBase
    {
        public ScrollingMessageFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiScrollingMessageFile toReturn = new YapDigiScrollingMessageFile();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                toReturn.ScrollMessageNumber = int.Parse(csv[index++]);
                index++;
                toReturn.ScrollMessageData = csv[index++];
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
