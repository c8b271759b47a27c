/*
 * PLU barcode types numbered 0 to 5 by position, so inserting a member shifts every later number.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluBarcodeType
    {
        Code128,
        EAN128,
        GS1DataBarExpandedStacked,
        EAN8,
        EAN13,
        ITF
    }
}
