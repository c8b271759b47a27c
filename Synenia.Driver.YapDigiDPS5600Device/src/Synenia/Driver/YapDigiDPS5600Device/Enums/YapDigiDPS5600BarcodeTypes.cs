namespace Synenia.Driver.YapDigiDPS5600Device.Enums
{
    /// <summary>
    /// Symbologies of the additional PLU barcodes of the DPS5600, as numbers in the PLU file.
    /// </summary>
    public enum YapDigiDPS5600BarcodeTypes
    {
        Code128 = 0,
        EAN128 = 1,
        EAN13 = 2,
        EAN8 = 3,
        GS1DataBarExpandedStacked = 4,
        ITF = 5
    }
}
