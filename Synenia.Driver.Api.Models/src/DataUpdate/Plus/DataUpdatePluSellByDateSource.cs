/*
 * Source of a PLU sell-by date: RtcDate (0, the default) or PackedDate (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluSellByDateSource
    {
        RtcDate = 0,
        PackedDate = 1,
    }
}
