/*
 * Builds a DataUpdateImage from an image info record by copying its number and translating its
 * type through ImageTypeConverter.FromDriverImageType. Unlike the image converter, it sets no
 * picture data and no file path.
 */
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiImageInfoFile"/> в <see cref="DataUpdateImage"/>
    /// </summary>
    public class DigiImageInfoFileToDataUpdateImageInfoConverter : IFileConverter<YapDigiImageInfoFile, DataUpdateImage>
    {
        /// <summary>
        /// Преобразование
        /// </summary>
        /// <param name="source">Файл</param>
        /// <returns>Изображение</returns>
        public DataUpdateImage Convert(YapDigiImageInfoFile source)
        {
            return new DataUpdateImage
            {
                Number = source.ImageNumber,
                ImageType = ImageTypeConverter.FromDriverImageType(source.Type)
            };
        }
    }
}
