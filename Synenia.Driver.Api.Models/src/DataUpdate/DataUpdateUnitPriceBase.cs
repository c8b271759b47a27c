/*
 * Basis for a unit price: PriceBasedPerKG (0) or PriceBasedPer100G (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateUnitPriceBase
    {
        PriceBasedPerKG,

        PriceBasedPer100G,
        /// <summary>
        /// KG is an alias of PriceBasedPerKG, so both equal 0.
        /// </summary>
        KG = PriceBasedPerKG
    }
}
