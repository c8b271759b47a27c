/*
 * Renders a YapDigiImageFile's bitmap as BMP bytes, enlarging it by 1.5 when the device reports
 * 300 DPI. The stream overload does the drawing and saving. The array overload runs it through a
 * MemoryStream and swaps resp for the result.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ImageBitmapWrite
{
    internal sealed class ImageBitmapWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public ImageBitmapWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile reference, System.IO.Stream time)
        {
            YapDigiImageFile form = reference as YapDigiImageFile;
            Bitmap memStream = new Bitmap(form.ImageData);
            if (Device.DPI == 300)
            {
                // Sizes are truncated to int: a 201x100 image becomes 301x150.
                memStream = new Bitmap(form.ImageData, new Size((int)(form.ImageData.Width * 1.5), (int)(form.ImageData.Height * 1.5)));
            }
            (memStream.Clone() as Image).Save(time, ImageFormat.Bmp);
        }

        public override void ProcessJob(YapDigiAbstractFile reference, ref byte[] resp, ref int i)
        {
            MemoryStream memStream = new MemoryStream();
            ProcessJob(reference, memStream);
            // resp is replaced, not written into at i, and i is left unchanged.
            resp = memStream.ToArray();
            memStream.Close();
        }
    }
}
