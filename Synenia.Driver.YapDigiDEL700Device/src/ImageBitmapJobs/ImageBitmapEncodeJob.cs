/*
 * Encodes an image file as Windows BMP bytes for the scale. The stream overload writes the bitmap,
 * enlarging it by half in each dimension when the device reports 300 DPI. The byte-array overload
 * runs the same encoding into a memory buffer.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace ImageBitmapJobs
{
    internal sealed class ImageBitmapEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public ImageBitmapEncodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile file, Stream stream)
        {
            YapDigiFiles.YapDigiImageFile imageFile = file as YapDigiFiles.YapDigiImageFile;
            // A factor of 1.5 truncates: 200x101 becomes 300x151. Only the sent copy is
            // enlarged; the file's ImageData is left as it is.
            Bitmap image = imageFile.ImageData;
            // Only a DPI of exactly 300 scales the image; any other value sends it at its stored
            // size.
            if (this.Device.DPI == 300)
            {
                image = new Bitmap(image, new Size((int)((double)image.Width*1.5), (int)((double)image.Height*1.5)));
            }
            Bitmap bitmap = (Bitmap)image.Clone();
            bitmap.Save(stream, ImageFormat.Bmp);
        }

        /// <summary>
        /// Reuses the stream overload through an in-memory stream and hands its bytes back through
        /// data.
        /// </summary>
        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile file, ref Byte[] data, ref Int32 length)
        {
            MemoryStream memoryStream = new MemoryStream();
            this.ProcessJob(file, memoryStream);
            data = memoryStream.ToArray();
            memoryStream.Close();
        }
    }
}
