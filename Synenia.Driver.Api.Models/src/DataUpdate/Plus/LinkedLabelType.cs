/*
 * Linked label kinds Normal, SubTotal and GrandTotal. Standard is an alias of Normal, so both
 * equal 0.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum LinkedLabelType
    {
        Normal = 0,

        SubTotal = 1,

        GrandTotal = 2,

        Standard = Normal
    }
}
