/*
 * Tax rate kinds VAT (0, the default) and AddOn (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Tax
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TaxRateType
    {
        VAT,

        AddOn
    }
}
