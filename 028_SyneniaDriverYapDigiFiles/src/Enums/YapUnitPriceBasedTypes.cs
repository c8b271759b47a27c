namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapUnitPriceBasedTypes
    {
        PriceBasedPerKG = 0,

        PriceBasedPer100G = 1,
    }
}
