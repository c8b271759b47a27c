/*
 * Keyboard kinds numbered 0 to 5. Mechanical (0) is the value of an unset field.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboardType
    {
        Mechanical = 0,

        TouchScreen = 1,
        Normal = 2,
        Switching = 3,
        GeneralKeyboard = 4,
        InternetKeyboard = 5
    }
}
