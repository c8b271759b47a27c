/*
 * Encodes a scroll sequence as its number, a delete flag of 0 or 1, and the first three
 * ScrollTexts entries at four columns each. That makes fourteen columns, each followed by a comma,
 * and the line is written in the device's encoding.
 */
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using SmftpEncoding;

namespace Printing.SequenceFileWriting
{
    internal sealed class ScrollSequenceFileWriter : SmftpEncodeJobBase
    {
        public ScrollSequenceFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiScrollSequenceFile data = file as YapDigiScrollSequenceFile;
            string temp = string.Empty;
            temp += data.ScrollSequenceNumber + ",";
            temp += System.Convert.ToByte(data.FlagForDeleting) + ",";
            // Exactly three entries are written however many ScrollTexts holds, matching the
            // reader's fixed count.
            for (int i = 0; i < 3; i++)
            {
                temp += data.ScrollTexts[i].MessageGroup + ",";
                temp += data.ScrollTexts[i].File + ",";
                temp += data.ScrollTexts[i].Scroll + ",";
                temp += data.ScrollTexts[i].Speed + ",";
            }
            StreamWriter tw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            tw.WriteLine(temp);
            tw.Flush();
        }
    }
}
