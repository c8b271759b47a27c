using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Tools;
using System.Drawing;
using System.Drawing.Imaging;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace ImageEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида изображения, в данные пригодные для записи.
    /// </summary>
    internal sealed class ImageExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="ImageExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public ImageExportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {

        }

        #region ''EXTENSIONS OF abstract Dps5600EncodeJobBase class
        
        /// <summary>
        /// Обработать задание управляемого преобразования.
        /// </summary>
        /// <param name="input">Файл источник.</param>
        /// <param name="output">Поток результата.</param>
        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile input, Stream output)
        {
            // Records flagged for deletion write nothing to the output.
            if (!input.FlagForDeleting)
            {
                YapDigiImageFile hi = input as YapDigiImageFile;
                Bitmap bmp = new Bitmap(hi.ImageData);
                // At 300 DPI the image is enlarged by 1.5, for example 200x100 becomes 300x150;
                // the loader divides by the same factor.
                if (base.Device.DPI == 300)
                {
                    bmp = new Bitmap(hi.ImageData, new Size((int)(hi.ImageData.Width * 1.5), (int)(hi.ImageData.Height * 1.5)));
                }
                // The device takes one-bit images, so conversion happens after scaling.
                bmp = Synenia.Driver.YapDigiDevice.Tools.YapFastColorConversion.ConvertImageTo1bb(bmp, false);
                // The saved image is a clone of the converted bitmap; only the converted one is
                // disposed here.
                Bitmap resultbmp = (Bitmap)bmp.Clone();
                resultbmp.Save(output, ImageFormat.Bmp);
                bmp.Dispose();
            }
        }

        #endregion
    }
}
