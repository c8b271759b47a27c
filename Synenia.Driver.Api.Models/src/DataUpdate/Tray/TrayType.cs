/*
 * Tray kinds Normal (0, the default) and VariableValue (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Tray
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TrayType
    {
        Normal = 0,

        VariableValue = 1
    }
}
