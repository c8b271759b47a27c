/*
 * Decodes one image CSV line. The key splits into image number and sub-number, and the row-size
 * field times 8 gives the pixel width. The hex string becomes bytes, each byte is inverted, and
 * the base-class BytesToBitmap builds the bitmap.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace ImageImport
{
    internal sealed class ImageReader : SmftpDecoding.SmftpDecodeJobBase
    {
        public ImageReader(YapDigiAbstractDevice device) : base(device) { }
        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiImageFile file = new YapDigiImageFile();
            int i = 0;
            string[] fields = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                int code = int.Parse(fields[i++]);
                file.ImageNumber = code / 10000;
                file.ImageSubNumber = code % 10000;
                i++;
                int width = int.Parse(fields[i++]) * 8;
                string hex = fields[i++];
                int length = hex.Length;
                byte[] data = new byte[length / 2];
                // An odd-length hex string makes the last Substring throw, which marks the record
                // corrupted.
                for (int pos = 0; pos < length; pos += 2)
                {
                    data[pos / 2] = Convert.ToByte(hex.Substring(pos, 2), 16);
                }
                // For example, 2016 bytes at 16 per row (width 128) give 126 rows; a row size of 0
                // throws DivideByZeroException and marks the record corrupted.
                int height = data.Length / (width / 8);
                for (int k = 0; k < data.Length; k++)
                {
                    // 255 - b flips every bit of the byte.
                    data[k] = (byte)(255 - data[k]);
                }
                file.ImageData = BytesToBitmap(data, width, height);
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
