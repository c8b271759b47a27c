/*
 * Writes a YapDigiImageFile to the stream as a BMP. A clone of the stored bitmap, not the bitmap
 * itself, is passed to FastColorConversion.ConvertImageTo1bb. The converted image is saved and
 * then disposed, and the caller's stream is left open.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование графики
    /// </summary>
    internal sealed class YapDigiDPSEncodeImageCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeImageCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiImageFile file = supportedFile as YapDigiImageFile;

            Bitmap packetImage = FastColorConversion.ConvertImageTo1bb((Bitmap)file.ImageData.Clone(), false);
            packetImage.Save(dataStream, ImageFormat.Bmp);
            packetImage.Dispose();
        }
    }
}
