/*
 * Print states for a barcode field, in two sets of names.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateBarcodeFieldStatus
    {
        Print,

        NotPrint,

        PrintWithout,

        /// <summary>
        /// CONST, ENTRY and NOENTRY take new values 3 to 5 rather than equalling Print, NotPrint
        /// and PrintWithout (0 to 2).
        /// </summary>
        CONST = 3,

        ENTRY = 4,

        NOENTRY = 5
    }
}
