/*
 * Encodes a YapDigiPrintFormatFile as one line holding label type, delete flag, rounded width and
 * height and a fixed 0, each followed by a comma, and writes it in the device's encoding.
 */
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using SmftpEncoding;

namespace Printing.FormatFileWriting
{
    internal sealed class PrintFormatFileWriter : SmftpEncodeJobBase
    {
        public PrintFormatFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiPrintFormatFile data = file as YapDigiPrintFormatFile;
            string temp = string.Empty;
            // The reader adds this 16 back, so enum value 17 is written as 1.
            temp += (int)ToSmftpLabelType(data.LabelType) - 16 + ",";
            byte dskip = System.Convert.ToByte(data.FlagForDeleting);
            // The delete flag is written as 0 or 2, never 1, because true converts to 1 and is
            // then incremented.
            if (dskip != 0)
            {
                dskip++;
            }
            temp += dskip + ",";
            temp += System.Math.Round(data.PrintFormatWidth, 0) + ",";
            temp += System.Math.Round(data.PrintFormatHeight, 0) + ",";
            temp += "0" + ",";
            StreamWriter tw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            tw.WriteLine(temp);
            tw.Flush();
        }
    }
}
