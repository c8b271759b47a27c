/*
 * Image types Plu, Fixed and Hospital, valued 0 to 2.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Images
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateImageType
    {
        Plu,

        Fixed,

        /// <summary>
        /// Unknow and Goods both equal Plu (0).
        /// </summary>
        Unknow = Plu,

        Goods = Plu,

        Hospital = 2
    }
}
