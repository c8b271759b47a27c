namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// NoSymbol is zero, so an unset value prints no symbol.
    /// </summary>
    public enum YapQuantitySymbolTypes
    {
        NoSymbol = 0,

        PCS = 1,

        FOR = 2,

        KG = 3,

        LB = 4,

        G = 5,

        OZ = 6,

        Metrics = 7,

        Meter = 8,

        MeterSquare = 9,

        L = 10
,
        // Other spellings of the symbols above.
        None = NoSymbol,
        PCs = PCS,
        Kg = KG,
        M = Meter,
        METRE = Meter,
        M2 = MeterSquare,
        Litr = L,
        LITRE = L,
        M3 = 19,
        // Marks printed in place of a unit.
        Atmark = 11,
        Colon = 12,
        MinusSign = 13,
        MultiplicationSign = 14,
        Sharp = 15,
        Slash = 16,
        PluQuantityNotAvailable = 17
,
        Default = NoSymbol
    }
}
