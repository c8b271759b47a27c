/*
 * Barcode print types that carry application identifiers, numbered 1 to 5, so 0 has no name.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BarcodeWithAiPrintType
    {
        /// <summary>
        /// These numbers overlap those of BarcodeNonAiPrintType, so an int alone cannot tell the
        /// two enums apart.
        /// </summary>
        GS1128 = 1,

        GS1QR = 2,

        GS1DataMatrix = 3,

        GS1DataBarExpanded = 4,

        GS1ExpandedStacked = 5,
    }
}
