/*
 * Maps a PLU2 record onto a DataUpdatePlu2. The PLU number, multimedia HTML and video files,
 * preset name and weight limits are copied directly, and a display image is linked only when one
 * is set.
 */
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiPlu2File"/> в <see cref="DataUpdatePlu2"/>
    /// </summary>
    public class DigiPlu2FileToDataUpdatePlu2Converter : IFileConverter<YapDigiPlu2File, DataUpdatePlu2>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный</returns>
        public DataUpdatePlu2 Convert(YapDigiPlu2File source)
        {
            var result = new DataUpdatePlu2
            {
                Number = source.PLUNumber
            };

            // An image number of 0 leaves LinkedDisplayImage unset. Any other number, for example
            // 5, is linked as the display image.
            if (source.ImageNumber != 0)
            {
                result.LinkedDisplayImage = source.ImageNumber;
            }

            result.MultimediaHtmlFile = source.HtmlFile;
            result.MultimediaVideoFile = source.VideoFile;
            result.PresetName = source.PresetName;
            result.MinWeight = source.MinWeight;
            result.MaxWeight = source.MaxWeight;

            return result;
        }
    }
}
