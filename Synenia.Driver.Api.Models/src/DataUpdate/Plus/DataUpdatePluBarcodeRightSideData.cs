/*
 * Data on the right side of a PLU barcode: Price (0, the default), Weight or Quantity.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluBarcodeRightSideData
    {
        Price = 0,

        Weight = 1,

        Quantity = 2
    }
}
