/*
 * Loads a bitmap from the stream into a YapDigiImageFile and closes the stream. When the device
 * reports 300 DPI the image is shrunk by a factor of 1.5; otherwise it is copied. Failures mark
 * the file corrupted with the exception text.
 */
using System;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using System.Drawing;

namespace ImageFileDecoding
{
    internal sealed class ImageDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public ImageDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(Stream sourceStream)
        {
            var source = new YapDigiImageFile();

            try
            {
                Bitmap bmp = (Bitmap)Bitmap.FromStream(sourceStream);

                if (Device.DPI == 300)
                {
                    // Sizes are truncated to int, so 1200x601 becomes 800x400. The resized image
                    // is also a new bitmap, so it no longer needs the stream either.
                    bmp = new Bitmap(bmp, new Size((int)(bmp.Width / 1.5), (int)(bmp.Height / 1.5)));
                }
                else
                {
                    // Copying detaches the bitmap from the source stream, which an image
                    // loaded through FromStream otherwise keeps needing.
                    bmp = new Bitmap(bmp);
                }

                // The stream is closed only on the success path. From here on the caller must not
                // reuse it.
                sourceStream.Close();
                sourceStream.Dispose();

                source.ImageData = bmp;
            }
            catch (Exception ex)
            {
                source.IsCorrupted = true;

                source.CorruptedInfo = ex.ToString();
            }

            return source;
        }
    }
}
