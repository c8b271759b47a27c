/*
 * Turns a decoded image file into a DataUpdateImage that carries its image number. When the
 * converter was built with saveAll set, it also writes the bitmap to the folder returned by
 * Path.GetTempPath and records that file path as the image. The saved file is named by the image
 * number, with an extension chosen from the bitmap's raw format.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Converter for <see cref="YapDigiImageFile"/>
    /// </summary>
    public class DigiImageFileToDataUpdateImageConverter : IFileConverter<YapDigiImageFile, DataUpdateImage>
    {
        private readonly bool _saveAll;
        /// <summary>
        /// Read once when the converter is created, so every image this instance saves goes to the
        /// same folder.
        /// </summary>
        private readonly string temporaryPath = Path.GetTempPath();

        public DigiImageFileToDataUpdateImageConverter(bool saveAll)
        {
            _saveAll = saveAll;
        }
        
        public DataUpdateImage Convert(YapDigiImageFile source)
        {
            var result = new DataUpdateImage { Number = source.ImageNumber };
            // With saveAll false no file is written and Image stays unset; only Number is filled.
            // Example: image 12 holding JPEG data is saved as 12.jpg in the temp folder.
            if (_saveAll)
            {
                var extension = GetExtension(source.ImageData);
                result.Image = Path.Combine(temporaryPath, source.ImageNumber.ToString() + extension);
                source.ImageData.Save(Path.Combine(temporaryPath, source.ImageNumber.ToString() + extension));
            }
            return result;
        }

        private string GetExtension(Bitmap bitmap){
            var format = bitmap.RawFormat;
            if (format.Equals(ImageFormat.Jpeg)){
                return ".jpg";
            } else if (format.Equals(ImageFormat.Png)){
                return ".png";
            } else if (format.Equals(ImageFormat.Gif)){
                return ".gif";
            } else {
                // Any raw format other than JPEG, PNG or GIF gets the .bmp extension.
                return ".bmp";
            }
        }
    }
}
