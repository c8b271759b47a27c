/*
 * Bit flags where commodity names 1 to 4 each have their own bit.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    [Flags]
    public enum DataUpdatePlu3Status
    {
        None = 0x0,
        CommodityName1Allow = 0x1,
        CommodityName2Allow = 0x2,
        CommodityName3Allow = 0x4,
        CommodityName4Allow = 0x8,
        /// <summary>
        /// All is 0x0F, the four bits together. Names 1 and 3 give 0x1 | 0x4 = 0x5, which
        /// StringEnumConverter writes as both names separated by a comma.
        /// </summary>
        All = 0x0F
    }
}
