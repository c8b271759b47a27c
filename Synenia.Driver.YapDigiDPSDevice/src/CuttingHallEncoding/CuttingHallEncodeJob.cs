/*
 * Serializes a cutting hall file into one comma-separated line in the device's code page. The
 * fields are the date, an empty field, 0, the number, the delete flag as 0 or 1, the linked
 * country, the font code and the quoted name, at the positions CuttingHallDecodeJob reads.
 */
namespace CuttingHallEncoding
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

    internal sealed class CuttingHallEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public CuttingHallEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream output)
        {
            YapDigiCuttingHallFile cuttingHallFile = file as YapDigiCuttingHallFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "," + "0,";
            line += cuttingHallFile.CuttingHallNumber + ",";
            line += Convert.ToByte(cuttingHallFile.FlagForDeleting) + ",";
            line += cuttingHallFile.LinkedCuttingHallCountry + ",";
            line += (int)this.GetFontSize(cuttingHallFile.CuttingHallName.FontSize) + ",";
            int len = 100;
            string text = cuttingHallFile.CuttingHallName.Text;
            // Quotes are doubled so they stay inside the quoted field, and the 100-character limit
            // applies to this doubled text.
            text = text.Replace("\"", "\"\"");

            int counter = text.Length;
            if (counter > len)
            {
                counter = len;
                // An odd number of quotes in the first 100 characters means the limit splits a
                // doubled pair. With 99 plain characters followed by a pair, Split returns 2 parts
                // and counter drops to 99.
                if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
            }
            line += "\"";
            for (int l = 0; l < counter; l++, len--)
            {
                line += text[l];
            }
            line += "\",";

            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
