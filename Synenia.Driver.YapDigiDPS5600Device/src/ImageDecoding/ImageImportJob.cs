using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;

using System.Drawing;
using System.Drawing.Imaging;
using Dps5600Printing;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace ImageDecoding
{
    /// <summary>
    /// Представляет инструмент загрузки и преобразования данных описывающих изображение.
    /// </summary>
    internal sealed class ImageImportJob : Dps5600FormatJob
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ImageImportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public ImageImportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {
        }

        #region ''EXTENSIONS OF abstract Dps5600FormatJob class

        /// <summary>
        /// Обработать задание управляемой загрузки.
        /// </summary>
        /// <param name="input">Данные источник.</param>
        /// <returns>Сгенерированный файл, содержащий информацию из источника.</returns>
        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(System.IO.Stream input)
        {
            YapDigiFiles.YapDigiImageFile hi = new YapDigiFiles.YapDigiImageFile();
            try
            {
                // The image read keeps needing the input stream, so it is closed only once the image is copied below.
                System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)Bitmap.FromStream(input);
                if (base.Device.DPI == 300)
                {
                    // At 300 DPI the size is divided by 1.5, for example 300x150 becomes 200x100,
                    // reversing the export scaling.
                    bmp = new Bitmap(bmp, new Size((int)(bmp.Width / 1.5), (int)(bmp.Height / 1.5)));
                }
                else
                {
                    // The copy makes a new bitmap from the one read, so the returned image is a
                    // separate bitmap object.
                    bmp = new Bitmap(bmp);
                }
                input.Close();
                input.Dispose();
                hi.ImageData = bmp;
            }
            catch (Exception exc)
            {
                // Any read failure returns a file marked corrupted with no image data.
                hi.IsCorrupted = true;
                hi.CorruptedInfo = exc.ToString();
            }
            return hi;
        }

        #endregion
    }
}
