namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// What an RM preset key element shows (parsed by name from the scale's CSV).
    /// </summary>
    public enum YapRMPresetElementValue
    {
        BG = 0,
        CODE = 1,
        NAME = 2,
        IMAGE = 3,
        TITLE1 = 4,
        TITLE2 = 5,
        ZERO = 6,
        NET = 7,
        VALUE = 8,
        VALUE1 = 9,
        VALUE2 = 10,
        VALUE3 = 11,
        VALUE4 = 12,
        FRAME = 13,
        UNITPRICE = 14,
        DISCOUNT = 15
    }
}
