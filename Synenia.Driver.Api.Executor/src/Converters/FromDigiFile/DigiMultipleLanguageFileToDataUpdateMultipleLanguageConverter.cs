/*
 * Converts a multiple-language entry by copying its number and mapping its language value into the
 * Language enum through EnumUtils.Map, the helper the other converters also use for enum fields.
 * No other fields are carried over.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiMultipleLanguage"/> в <see cref="DataUpdateMultipleLanguage"/>
    /// </summary>
    public class DigiMultipleLanguageFileToDataUpdateMultipleLanguageConverter : IFileConverter<YapDigiMultipleLanguage, 
        DataUpdateMultipleLanguage>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный файл</returns>
        public DataUpdateMultipleLanguage Convert(YapDigiMultipleLanguage source)
        {
            return new DataUpdateMultipleLanguage
            {
                Number = source.Number,
                Language = EnumUtils.Map<Language>(source.Language)
            };
        }
    }
}
