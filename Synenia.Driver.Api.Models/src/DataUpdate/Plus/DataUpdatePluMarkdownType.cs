/*
 * PLU markdown kinds valued 0 to 3.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluMarkdownType
    {
        NoMarkdown = 0,

        UnitPriceMarkdown = 1,

        PriceMarkdown = 2,

        /// <summary>
        /// UnitPriceAndPriceMarkdown is 3, which equals UnitPriceMarkdown | PriceMarkdown (1 | 2),
        /// although the enum has no Flags attribute.
        /// </summary>
        UnitPriceAndPriceMarkdown = 3
    }
}
