/*
 * Text alignment with values 0, 2 and 4, so 1 and 3 have no name. Center is the default.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2TextAlign
    {
        Center = 0,

        Left = 2,

        Right = 4
    }
}
