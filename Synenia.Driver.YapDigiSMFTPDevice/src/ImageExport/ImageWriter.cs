/*
 * Encodes an image record as CSV: the key ImageNumber×10000+ImageSubNumber, the delete flag, the
 * bytes per row, and the pixel bytes as uppercase hex. The base-class BitmapToBytes converts a
 * clone of the bitmap. Data over 2016 bytes is split into several lines, each with its own key,
 * flag and row size, and all of them go out in one WriteLine.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace ImageExport
{
    internal sealed class ImageWriter : SmftpEncoding.SmftpEncodeJobBase
    {
        public ImageWriter(YapDigiAbstractDevice device) : base(device) { }
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiImageFile image = file as YapDigiImageFile;

            string text = string.Empty;
            // The reader splits this with /10000 and %10000, so a sub-number of 10000 or more does
            // not round-trip; for example, 12 and 3 give 120003.
            text += ((image.ImageNumber * 10000) + image.ImageSubNumber).ToString() + ",";
            text += Convert.ToByte(image.FlagForDeleting) + ",";

            byte bytesPerRow = 0;
            // With no image data, the single zero byte and a row size of 0 produce "…,0,00".
            byte[] data = new byte[1];
            if (image.ImageData != null)
            {
                data = BitmapToBytes((Bitmap)image.ImageData.Clone(), out bytesPerRow);
            }
            text += bytesPerRow + ",";

            int part = 0;
            int remaining = data.Length;
            // Chunks are rounded down to whole rows: with 30 bytes per row, 2016 becomes 67×30 =
            // 2010.
            if (remaining > 2016)
            {
                int chunkSize = 2016;
                long offset = 0;
                int pass = 0;
                byte[] chunk = null;
                byte rowSize = 0;
                do
                {
                    if (pass == 0)
                    {
                        pass++;
                        rowSize = bytesPerRow;
                        chunkSize = (chunkSize / rowSize) * rowSize;
                        chunk = new byte[chunkSize];
                        Array.Copy(data, offset, chunk, 0, chunkSize);
                        offset += chunkSize;
                        remaining -= chunkSize;
                        text += BitConverter.ToString(chunk).Replace("-", string.Empty);
                    }
                    else
                    {
                        chunkSize = (chunkSize / rowSize) * rowSize;
                        chunk = new byte[chunkSize];
                        Array.Copy(data, offset, chunk, 0, chunkSize);

                        // Continuation lines use the pass count as their sub-number. For example,
                        // 4800 bytes at 16 per row give chunks of 2016, 2016 and 768, keyed with
                        // ImageSubNumber, 1 and 2. When remaining reaches 0, chunkSize becomes 0
                        // and the loop ends.
                        text += "\r\n" + ((image.ImageNumber * 10000) + part).ToString() + ",";
                        text += Convert.ToByte(image.FlagForDeleting) + ",";
                        text += bytesPerRow + ",";
                        offset += chunkSize;
                        remaining -= chunkSize;
                        text += BitConverter.ToString(chunk).Replace("-", string.Empty);
                    }
                    if (remaining > 2016)
                    {
                        chunkSize = 2016;
                    }
                    else
                    {
                        chunkSize = remaining;
                    }
                    part++;
                } while (chunkSize > 0);
            }
            else
            {
                text += BitConverter.ToString(data).Replace("-", string.Empty);
            }

            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
