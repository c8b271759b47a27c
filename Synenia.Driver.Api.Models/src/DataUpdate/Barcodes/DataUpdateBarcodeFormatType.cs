/*
 * Barcode format codes with explicit values listed out of order. Values 5 and 7 are unused, and
 * several names are aliases.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateBarcodeFormatType
    {
        Code128 = 0,

        EAN128 = 1,

        GS1DataBarExpandedStacked = 2,

        EAN8 = 3,

        EAN13 = 4,

        GS1DataBarExpanded = 8,

        ITF = 9,

        GS1DataBarStackedOmnidirectional = 10,

        GS1DataMatrix = 12,
        
        GS1QrCode = 13,

        /// <summary>
        /// Code39 (6) and QrCode (11) fill gaps between the values listed above them.
        /// </summary>
        Code39 = 6,

        QrCode = 11,

        /// <summary>
        /// C128, I2OF5 and RSSE equal Code128, ITF and GS1DataBarExpanded, so they are extra names
        /// for those formats.
        /// </summary>
        C128 = Code128,

        I2OF5 = ITF,

        RSSE = GS1DataBarExpanded,

        C128GS1LHC = 14,

        C128GS1LHCPAR = 15,

        C2OF5 = 16,

        CODABAR = 17,

        RSS14 = 18,

        RSSL = 19,

        UPCA = 20,

        UPCAAD2 = 21,

        UPCAAD5 = 22
    }
}
