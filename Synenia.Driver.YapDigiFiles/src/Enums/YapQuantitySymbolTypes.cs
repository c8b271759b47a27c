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
        Default = NoSymbol,
        // Names of the SMFTP symbol tables.
        _NoSymbol = NoSymbol,
        _PCS = PCS,
        _FOR = FOR,
        _KG = KG,
        _LB = LB,
        _G = G,
        _OZ = OZ,
        GR = G,
        NonSymbol = NoSymbol,
        // DEL700 quantity units 1 to 4: the names read back (NUMBER..MASS) and the names written by
        // the edit (CasesCode..) and add (MaterialPacket..) jobs share the unit's value.
        NUMBER = 101,
        VOLUME = 102,
        LENGTH = 103,
        MASS = 104,
        CasesCode = NUMBER,
        PiecesCode = VOLUME,
        CartonsCode = LENGTH,
        HalfCasesCode = MASS,
        MaterialPacket = NUMBER,
        Anmerkung = VOLUME,
        Stuck = LENGTH,
        Letter = MASS,
        // Spellings the DPS drivers use.
        For = FOR,
        Lb = LB,
        Oz = OZ,
        Pcs = PCS,
    }
}
