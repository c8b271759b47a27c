/*
 * Numeric or alphanumeric data for an application identifier, with DECIMAL and ALPHA as aliases.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateApplicationIdentifierDataType
    {
        Numeric,

        AlphaNumeric,

        /// <summary>
        /// The aliases share the values 0 and 1, so after parsing, code cannot tell which name was
        /// in the input.
        /// </summary>
        DECIMAL = Numeric,

        ALPHA = AlphaNumeric
    }
}
