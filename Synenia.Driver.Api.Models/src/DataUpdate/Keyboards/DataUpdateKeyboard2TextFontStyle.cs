/*
 * Font styles Plain (0), Bold (1) and Italic (2). There is no Flags attribute, and Bold | Italic
 * gives 3, which has no name.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2TextFontStyle
    {
        Plain = 0,

        Bold = 1,

        Italic = 2
    }
}
