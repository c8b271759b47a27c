/*
 * Serializes a slaughterhouse file into one comma-separated line in the device's code page. The
 * fields are today's date as yyyyMMdd, an empty field, 0, the number, the delete flag as 0 or 1,
 * the linked country, the font code and the quoted name, followed by a trailing comma.
 */
namespace SlaughterhouseEncoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Tools;
    using Synenia.Driver.YapDigiDPSDevice.Enums;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;

    internal sealed class SlaughterhouseEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public SlaughterhouseEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream output)
        {
            YapDigiSlaughterhouseFile slaughterhouseFile = file as YapDigiSlaughterhouseFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "," + "0,";
            line += slaughterhouseFile.SlaughterhouseNumber + ",";
            line += Convert.ToByte(slaughterhouseFile.FlagForDeleting) + ",";
            line += slaughterhouseFile.LinkedSlaughterhouseCountry + ",";
            line += (int)this.GetFontSize(slaughterhouseFile.SlaughterhouseName.FontSize) + ",";
            int len = 100;
            string text = slaughterhouseFile.SlaughterhouseName.Text;
            text = text.Replace("\"", "\"\"");

            int counter = text.Length;
            if (counter > len)
            {
                counter = len;
                // Because quotes are doubled before the cut, the 100-character limit counts both
                // quotes of each pair. An odd quote count in the prefix shows a pair split at the
                // limit, so that quote is left out.
                if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
            }
            line += "\"";
            for (int l = 0; l < counter; l++, len--)
            {
                line += text[l];
            }
            line += "\",";

            // The writer is flushed but not disposed, so the output stream is left open.
            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
