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

        // Barcode kinds of a barcode format record (BarcodeType): with or without application
        // identifiers, numbered as the driver model numbers them (WithAi 0, NonAi 1).
        AI = 0,
        NonAI = 1,
        GS1 = AI,
        CF = NonAI,

        // Symbologies of a barcode format record (BarcodeFormatType), numbered as the driver
        // model numbers the same names.
        C128 = Code128,
        I2OF5 = ITF,
        RSSE = 8,
        C128GS1LHC = 14,
        C128GS1LHCPAR = 15,
        C2OF5 = 16,
        CODABAR = 17,
        RSS14 = 18,
        RSSL = 19,
        UPCA = 20,
        UPCAAD2 = 21,
        UPCAAD5 = 22,
        // Names the DPS drivers (025-027) use.
        Ean13 = 23,
        Ean8 = 24,
        Gs1128 = 25,
        Gs1Databar = 26,
        Itf = 27,
        NONE = 28,
        Price = 29,
    }
}
