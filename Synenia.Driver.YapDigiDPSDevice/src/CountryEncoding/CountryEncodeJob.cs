/*
 * Serializes a country file into one comma-separated line and writes it to the output stream in
 * the device's code page. The fields are today's local date as yyyyMMdd, an empty field, a literal
 * 0, the country number, the delete flag, the font code from GetFontSize and the name in double
 * quotes, followed by a trailing comma.
 */
namespace CountryEncoding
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

    internal sealed class CountryEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public CountryEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream output)
        {
            // The file must be a YapDigiCountryFile; for any other type `as` yields null and the
            // first member access throws NullReferenceException.
            YapDigiCountryFile countryFile = file as YapDigiCountryFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "," + "0,";
            line += countryFile.CountryNumber + ",";
            // Convert.ToByte writes true as 1 and false as 0.
            line += Convert.ToByte(countryFile.FlagForDeleting) + ",";
            line += (int)this.GetFontSize(countryFile.CountryName.FontSize) + ",";
            int len = 100;
            string text = countryFile.CountryName.Text;
            text = text.Replace("\"", "\"\"");

            int counter = text.Length;
            // The name is cut to 100 characters after quote doubling; a doubled pair at the limit
            // is dropped whole.
            if (counter > len)
            {
                counter = len;
                if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
            }
            line += "\"";
            for (int l = 0; l < counter; l++, len--)
            {
                line += text[l];
            }
            line += "\",";

            // The writer is flushed but not disposed, so the output stream is left open for the
            // caller.
            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
