namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Key kinds take 0 to 8, then DepartmentKey and GroupKey take 16 and 32, leaving 9 to 15 and
    /// 17 to 31 unnamed.
    /// </summary>
    public enum YapPresetStatusTypes
    {
        PLUKey = 0, 

        FunctionKey = 1,

        ClerkKey = 2,

        MainGroupAssign = 3,

        FlexPaymentKey = 4,

        PresetTareKey = 5,

        TraceabilityKey = 6,

        TaxKey = 7,

        FreeFormatKey = 8,

        DepartmentKey = 16,

        GroupKey = 32
,
        Function = FunctionKey,
        // Statuses of FreeStyle keyboard keys (written by the driver).
        Switch = 33,
        CustomFunction = 34,
        Disabled = 35,
        Macro = 36,
        Digit = 37,
        Symbol = 38,
        InternetSwitch = 39,
        // Statuses of keys read back from a scale keyboard.
        FunctionKeyHidden = 40,
        // A visible function key carries its function name, as the function key the driver writes.
        FunctionKeyVisible = Function,
        FunctionKeyInvisibleButAvailable = 42,
        MomentaryScanInhibited = 43,
        BlankKeyHidden = 44,
        BlankKeyInvisibleButAvailable = 45,
        BlankKeyVisible = 46,
        MomentaryScanInhibitedAlt = 47
,
        // A barcode key: its key switch is stored as binary, not BCD.
        Barcode = 48,

        // Names the SM5500 preset key jobs use.
        PluKey = PLUKey,
        TrayKey = 49,
        CashMonetaryChange = 50,
        Customed = 51,

        // A key whose key switch is stored as hexadecimal (big endian), not BCD (SMTCP preset key jobs).
        HexDigital = 52,

        // Names of the SMFTP preset key tables.
        NonWeighingCodeKey = PLUKey,
        QualifierKey = ClerkKey,
        _PLUKey = PLUKey,
        _FunctionKey = FunctionKey,
        _ClerkKey = ClerkKey,
        // Names the DPS drivers (025-027) use.
        Enabled = 53,
    }
}
