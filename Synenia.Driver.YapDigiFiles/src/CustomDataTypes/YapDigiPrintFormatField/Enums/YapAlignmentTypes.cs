namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Alignment codes are written to the file as these numbers, so the order of members says
    /// nothing about the stored value: Left is 2, not 1.
    /// </summary>
    public enum YapAlignmentTypes
    {
        Center = 0,
        Left = 2,
        Right = 4,
        EqualSpacing = 3,
        // Names the DPS drivers (025-027) use.
        Float = 5,
        // Names the DPS5600 print-format read uses.
        Wide = 6,
    }
}
