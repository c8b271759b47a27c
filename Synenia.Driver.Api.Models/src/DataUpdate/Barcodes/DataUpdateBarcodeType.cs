/*
 * Whether a barcode uses application identifiers. GS1 and CF are aliases of WithAi (0) and NonAi
 * (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateBarcodeType
    {
        WithAi,

        NonAi,

        GS1 = WithAi,

        CF = NonAi
    }
}
