/*
 * Decodes one image CSV record into an image file. The combined image code is split into number
 * and sub number, a bytes-per-pixel column is read, and the hex pixel data is turned into a
 * bitmap. Deleted records yield null, and other failures inside the try mark the file corrupted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRm5800DecodeImageCsvJob : YapDigiSMFTPDecodeImageCsvJob
    {
        public YapDigiRm5800DecodeImageCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            this.InvertColors = false;
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var imageFile = new YapDigiImageFile();
            var i = 0;

            // The flag is checked before the try, so a record with fewer than two columns throws
            // out of this method instead of being marked corrupted.
            if (fields[1] == "1")
            {
                // Mark as deleted
                return null;
            }

            try
            {
                var imagecode= int.Parse(fields[i++]);
                // For example, 12340005 gives ImageNumber 1234 and ImageSubNumber 5.
                imageFile.ImageNumber = imagecode/10000; //get first 4 digits into key index
                imageFile.ImageSubNumber = imagecode % 10000;
                i++; // Skip Flag

                var bitsPerPixel = int.Parse(fields[i++]) * 8;

                var imageData = fields[i++];


                //add numbers from hex data
                var len = imageData.Length;
                // Each pair of hex digits becomes one byte, so 0AFF gives the bytes 0x0A and 0xFF.
                var buffer = new byte[len/2];

                for (var x = 0; x < len; x += 2)
                {
                    buffer[x/2] = Convert.ToByte(imageData.Substring(x, 2), 16);
                }

                // Each value takes bitsPerPixel / 8 bytes, so 2016 bytes at a column value of 3
                // give 672. A column value of 0 divides by zero and marks the file corrupted.
                var imageHeight = buffer.Length/(bitsPerPixel/8);

                if (this.InvertColors)
                {
                    for (var y = 0; y < buffer.Length; y++)
                    {
                        buffer[y] = (byte) (255 - buffer[y]);
                    }
                }

                imageFile.ImageData = EncodeHelper.BytesToBitmap(buffer, bitsPerPixel, imageHeight);
                // Rotate180FlipX is the same as a vertical flip, so the bitmap's rows end up in
                // reverse order.
                imageFile.ImageData.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            catch (Exception ex)
            {
                imageFile.IsCorrupted = true;
                imageFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return imageFile;
        }
    }
}
