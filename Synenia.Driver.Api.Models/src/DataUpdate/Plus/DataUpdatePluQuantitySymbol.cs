namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// NoSymbol = 0 is the default. The values from 1 to 6 are fixed.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluQuantitySymbol
    {
        /// <summary>
        /// No Symbol
        /// </summary>
        NoSymbol = 0,

        /// <summary>
        /// PCS
        /// </summary>
        Pcs = 1,

        /// <summary>
        /// For
        /// </summary>
        For = 2,

        /// <summary>
        /// KG
        /// </summary>
        Kg = 3,

        /// <summary>
        /// LB
        /// </summary>
        Lb = 4,

        /// <summary>
        /// Gram
        /// </summary>
        G = 5,

        /// <summary>
        /// Ounce
        /// </summary>
        Oz = 6,
        PCS = Pcs,
        KG = Kg,
        METRE = 7,
        LITRE = 8,
        M2 = 9,
        M3 = 10,
        Atmark = 11,
        Colon = 12,
        MinusSign = 13,
        MultiplicationSign = 14,
        Sharp = 15,
        Slash = 16,
        PluQuantityNotAvailable = 17,
        NONE = 18
    }
}
