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
            YapDigiSlaughterhouseFile countryFile = file as YapDigiSlaughterhouseFile;
            string returns = string.Empty;

            returns += DateTime.Now.ToString("yyyyMMdd") + ",";
            returns += "," + "0,";
            returns += countryFile.SlaughterhouseNumber + ",";
            returns += Convert.ToByte(countryFile.FlagForDeleting) + ",";
            // The linked country is written between the delete flag and the font size, matching
            // field 5 in the decoder.
            returns += countryFile.LinkedSlaughterhouseCountry + ",";
            returns += (int)this.GetFontSize(countryFile.SlaughterhouseName.FontSize) + ",";
            int len = 100;
            string text = countryFile.SlaughterhouseName.Text;
            // Quotes are doubled before the 100-character cut, so the limit applies to the escaped
            // text.
            text = text.Replace("\"", "\"\"");

            int counter = text.Length;
            if (counter > len)
            {
                counter = len;
                if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
            }
            returns += "\"";
            for (int l = 0; l < counter; l++, len--)
            {
                returns += text[l];
            }
            returns += "\",";

            // The writer is flushed, not disposed, so the output stream stays open for the caller.
            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(returns);
            writer.Flush();
        }
    }
}
