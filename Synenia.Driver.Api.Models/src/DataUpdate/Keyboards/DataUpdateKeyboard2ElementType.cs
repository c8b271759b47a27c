/*
 * Element sizing modes Default (0), Stretch (1) and Fit (6), with a gap in the numbering.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2ElementType
    {
        Default = 0,

        Stretch = 1,

        Fit = 6
    }
}
