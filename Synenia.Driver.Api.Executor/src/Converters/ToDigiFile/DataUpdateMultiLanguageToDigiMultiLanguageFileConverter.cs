/*
 * Builds a device multi-language record from a language setting: it copies the number and maps the
 * language value onto YapMultipleLanguageTypes through EnumUtils.Map, with no defaults applied.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;

using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateMultiLanguageToDigiMultiLanguageFileConverter 
        : IFileConverter<DataUpdateMultipleLanguage, YapDigiMultipleLanguage>
    {
        public YapDigiMultipleLanguage Convert(DataUpdateMultipleLanguage source)
        {
            return new YapDigiMultipleLanguage
            {
                Number = source.Number,
                Language = EnumUtils.Map<YapMultipleLanguageTypes>(source.Language),
            };
        }
    }
}
