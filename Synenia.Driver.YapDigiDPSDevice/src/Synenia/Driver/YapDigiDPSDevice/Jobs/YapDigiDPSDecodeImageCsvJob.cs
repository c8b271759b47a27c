/*
 * Reads an image from a stream into the bitmap of a YapDigiImageFile. When the device reports 300
 * DPI the image is scaled to two thirds of its size; otherwise it is copied unchanged. The input
 * stream is closed only after the new bitmap exists. Any failure marks the record corrupted
 * instead of throwing, and string input is not supported.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Protocol.Packets;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование графики
    /// </summary>
    internal sealed class YapDigiDPSDecodeImageCsvJob : YapDigiDPSAbstractDecodeJob
    {
        public YapDigiDPSDecodeImageCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(System.IO.Stream dataStream)
        {
            YapDigiImageFile information = new YapDigiImageFile();
            try
            {
                Bitmap bitmap = (Bitmap)Image.FromStream(dataStream);

                // Коррекция графики по dpi
                if (base.Device.DPI == 300)
                {
                    // Width and height are divided by 1.5 and truncated, so 600×301 becomes
                    // 400×200. This constructor also produces a new bitmap, so the stream can be
                    // closed afterwards.
                    bitmap = new Bitmap(bitmap, new Size((int)(bitmap.Width / 1.5), (int)(bitmap.Height / 1.5)));
                }
                else
                {
                    // Copying into a new Bitmap detaches the result from the source stream.
                    bitmap = new Bitmap(bitmap);
                }
                // Clean после копирования
                dataStream.Close();
                // These two calls run only on the success path. If loading or copying throws,
                // control goes to the catch and the stream is not closed here.
                dataStream.Dispose();
                information.ImageData = bitmap;
            }
            catch(Exception x)
            {
                information.IsCorrupted = true;
                information.CorruptedInfo = x.ToString();
            }
            return information;
        }

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            // Only the stream overload decodes images, so image data must not be routed through
            // the string path.
            throw new NotSupportedException();
        }
    }
}
