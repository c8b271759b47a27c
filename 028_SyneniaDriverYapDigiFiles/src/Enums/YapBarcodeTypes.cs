namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Codes 5 to 8 have no member, so a value read from a file can fall outside the named set.
    /// </summary>
    public enum YapBarcodeTypes
    {
        Code128 = 0,

        EAN128 = 1,

        GS1DataBarExpandedStacked = 2,

        EAN8 = 3,

        EAN13 = 4,

        ITF = 9,
    }
}
