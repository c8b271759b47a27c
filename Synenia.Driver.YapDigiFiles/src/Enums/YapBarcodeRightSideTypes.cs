namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapBarcodeRightSideTypes
    {
        Price = 0,

        Weight = 1,

        Quantity = 2,
        // Names the DPS drivers (025-027) use.
        LeftSide = 3,
        RightSide = 4,
    }
}
