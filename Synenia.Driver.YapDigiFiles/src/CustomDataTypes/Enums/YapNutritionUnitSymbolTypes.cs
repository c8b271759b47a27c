/*
 * Lists unit symbols for nutrition values, numbered upward from g at 0.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Unit symbol printed after a nutrition value.
    /// </summary>
    public enum YapNutritionUnitSymbolTypes
    {
        g,
        grams,
        ml,
        oz,
        Percent,
        Kcal,
        /// <summary>
        /// Case variants are separate members, so kcal (6) never equals Kcal (5).
        /// </summary>
        kcal,
        KCAL,
        Cal,
        Kilocalories,
        kilocalories,
        KJ,
        Kj,
        kJ,
        Kilojoules,
        SaturatyFatGrams,
        TransatGrams,
        TotalQuantity
    }
}
