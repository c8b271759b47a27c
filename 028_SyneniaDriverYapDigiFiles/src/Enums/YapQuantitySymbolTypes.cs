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
    }
}
