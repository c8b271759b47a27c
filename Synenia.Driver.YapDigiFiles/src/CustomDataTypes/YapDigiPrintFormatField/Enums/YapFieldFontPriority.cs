namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Master is zero, so an unset value reads as Master.
    /// </summary>
    public enum YapFieldFontPriority
    {
        Master = 0,

        Format = 1,
        // No priority given: read as Master, like an unset value.
        None = Master,
        // Names the DPS drivers (025-027) use.
        FontPriority4Low = 2,
        FontPriority4testLow = 3,
        // Names the DPS5600 print-format read uses.
        Font1 = 4,
        Font2 = 5,
    }
}
