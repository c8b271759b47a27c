/*
 * Copies every char size field one to one into a device char size record, with no checks or
 * defaults; ConfigureCharSizeJob later sends these records grouped by their Dpi value.
 */
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateCharSizeToDigiCharSizeFileConverter : IFileConverter<DataUpdateCharSize, YapDigiCharSizes>
    {
        public YapDigiCharSizes Convert(DataUpdateCharSize source)
        {
            return new YapDigiCharSizes()
            {
                Dpi = source.Dpi,
                Type = source.Type,
                Name = source.Name,
                Code = source.Code,
                FontSize = source.FontSize,
                FontType = source.FontType,
                FontStyle = source.FontStyle,
                FontCharSet = source.FontCharSet
            };
        }
    }
}
