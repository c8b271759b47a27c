/*
 * Two codes; Kg and UnitPriceBased_kg alias 0, and UnitPriceBased_100g aliases 1.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapUnitPriceBasedTypes
    {
        PriceBasedPerKG = 0,

        PriceBasedPer100G = 1,
        Kg = PriceBasedPerKG,
        UnitPriceBased_kg = PriceBasedPerKG,
        UnitPriceBased_100g = PriceBasedPer100G,
    }
}
