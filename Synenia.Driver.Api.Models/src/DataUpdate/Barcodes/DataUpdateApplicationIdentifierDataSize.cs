/*
 * Fixed or variable data length for an application identifier, with upper-case aliases.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateApplicationIdentifierDataSize
    {
        Fixed,

        Variable,

        /// <summary>
        /// CONSTANT equals Fixed (0), so both names give the same value and a comparison cannot
        /// tell which name was used.
        /// </summary>
        CONSTANT = Fixed,

        VARIABLE = Variable
    }
}
