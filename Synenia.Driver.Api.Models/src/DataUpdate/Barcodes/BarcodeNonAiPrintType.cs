/*
 * Barcode print types without application identifiers, numbered from 1, so an unset field holds 0,
 * which has no name.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Written as member names through StringEnumConverter, so renaming a member changes the JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BarcodeNonAiPrintType
    {
        Code128 = 1,

        QrCode = 2,

        ItfCode = 3,

        Code39 = 4,

        JAN13 = 5,

        JAN8 = 6
    }
}
