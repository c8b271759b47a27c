namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapBarcodeRightSideTypes
    {
        Price = 0,

        Weight = 1,

        Quantity = 2,
    }
}
