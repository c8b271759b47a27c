/*
 * Decodes an image record from the scale into a YapDigiImageFile, shrinking it when the device
 * runs at 300 DPI; any failure is stored on the result as corruption instead of being thrown.
 */
using System;
using System.Drawing;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodeImageCsvJob : YapDigiDPS5600AbstractDecodeJob
  {
    public YapDigiDPS5600DecodeImageCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }

    public override YapDigiAbstractFile ProcessJob(Stream dataStream)
    {
      YapDigiImageFile result = new YapDigiImageFile();
      try
      {
        Bitmap bitmapTemp = (Bitmap)Image.FromStream(dataStream);
        // At 300 DPI each side is divided by 1.5 and truncated, so 301 by 150 pixels becomes 200
        // by 100.
        if (this.Device.DPI == 300)
          bitmapTemp = new Bitmap(bitmapTemp, new Size((int)((double)bitmapTemp.Width / 1.5), (int)((double)bitmapTemp.Height / 1.5)));
        else
          bitmapTemp = new Bitmap(bitmapTemp);
        // Both branches copy into a new Bitmap first, because an Image made by Image.FromStream
        // needs its stream kept open, and the stream is closed here.
        dataStream.Close();
        dataStream.Dispose();
        result.ImageData = bitmapTemp;
      }
      catch (Exception e)
      {
        result.IsCorrupted = true;
        result.CorruptedInfo = e.ToString();
      }
      return result;
    }
  }
}
