/*
 * Encodes a scrolling message as its number, a delete flag of 0 or 1, and the quoted message text
 * followed by a comma, then writes the line in the device's encoding.
 */
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using SmftpEncoding;

namespace Printing.MessageFileWriting
{
    internal sealed class ScrollingMessageFileWriter : SmftpEncodeJobBase
    {
        public ScrollingMessageFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiScrollingMessageFile data = file as YapDigiScrollingMessageFile;
            string temp = string.Empty;
            temp += data.ScrollMessageNumber + ",";
            temp += System.Convert.ToByte(data.FlagForDeleting) + ",";
            int CharacterLimit = 100;
            string Text = data.ScrollMessageData;
            // Doubling quotes before the cut means the 100 character limit counts escaped
            // characters; a doubled pair is never split.
            Text = Text.Replace("\"", "\"\"");
            int Length = Text.Length;
            if (Length > CharacterLimit)
            {
                Length = CharacterLimit;
                // An odd count of quotes in the first 100 characters means the cut falls inside a
                // doubled pair. Split then gives an even number of pieces, and the cut moves back
                // one; for example, 99 letters followed by a doubled quote are cut at 99.
                if (Text.Substring(0, Length).Split('"').Length % 2 == 0) Length--;
            }
            temp += "\"";
            for (int k = 0; k < Length; k++, CharacterLimit--)
            {
                temp += Text[k];
            }
            temp += "\"";
            temp += ",";
            StreamWriter tw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            tw.WriteLine(temp);
            tw.Flush();
        }
    }
}
