/*
 * Writes a YapDigiImageFile to outStream as a BMP after running a clone of its image through
 * YapFastColorConversion.ConvertImageTo1bb.
 */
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

namespace ImageFileEncoding
{
    internal sealed class ImageEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public ImageEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override void ProcessJob(YapDigiAbstractFile file, Stream outStream)
        {
            var source = file as YapDigiImageFile;
            // The clone keeps source.ImageData out of the conversion, whatever the conversion does
            // to its input.
            var bmp = YapFastColorConversion.ConvertImageTo1bb((Bitmap)source.ImageData.Clone(), false);
            bmp.Save(outStream, System.Drawing.Imaging.ImageFormat.Bmp);
            // Only the converted bitmap is disposed; outStream stays open.
            bmp.Dispose();
        }
    }
}
