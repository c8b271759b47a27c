/*
 * Writes an image file to dataStream as a BMP after optional scaling and
 * FastColorConversion.ConvertImageTo1bb; files flagged for deleting write nothing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeImageCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeImageCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      if (!supportedFile.FlagForDeleting)
      {
        YapDigiImageFile imageFile = supportedFile as YapDigiImageFile;
        Bitmap bitmapTemp = new Bitmap(imageFile.ImageData);
        // Only BITMAP_ONLY images at 300 DPI are enlarged by 1.5 with truncation, so 200 by 100
        // becomes 300 by 150, while a 301-wide image that was decoded to 200 comes back as 300.
        if (imageFile.Purpose == YapImagePurpose.BITMAP_ONLY && this.Device.DPI == 300)
          bitmapTemp = new Bitmap(imageFile.ImageData, new Size((int)((double)imageFile.ImageData.Width*1.5), (int)((double)imageFile.ImageData.Height*1.5)));
        bitmapTemp = FastColorConversion.ConvertImageTo1bb(bitmapTemp, false);
        Bitmap bitmapClone = (Bitmap)bitmapTemp.Clone();
        bitmapClone.Save(dataStream, ImageFormat.Bmp);
        bitmapTemp.Dispose();
      }
    }
  }
}
