/*
 * Decodes one logo CSV line into a bitmap with a fixed width of 128 pixels. Field 0 is the number,
 * field 1 is skipped, and field 2 is hex that becomes bytes. Each byte is inverted with 255 - b,
 * and BytesToBitmap builds the image.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace LogoImport
{
    internal sealed class LogoReader : SmftpDecoding.SmftpDecodeJobBase
    {
        public LogoReader(YapDigiAbstractDevice device) : base(device) { }
        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiLogoFile file = new YapDigiLogoFile();
            int i = 0;
            string[] fields = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                file.LogoNumber = int.Parse(fields[i++]);
                i++;
                string hex = fields[i++];
                int length = hex.Length;
                byte[] data = new byte[length / 2];
                for (int pos = 0; pos < length; pos += 2)
                {
                    data[pos / 2] = Convert.ToByte(hex.Substring(pos, 2), 16);
                }
                // At 16 bytes per row, 2048 bytes give 128 rows; integer division leaves any
                // remainder bytes out of the height.
                int height = data.Length / 16;
                for (int k = 0; k < data.Length; k++)
                {
                    data[k] = (byte)(255 - data[k]);
                }
                file.LogoData = BytesToBitmap(data, 128, height);
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
