namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Top is zero, so an unset value reads as Top.
    /// </summary>
    public enum YapVerticalAlignmentTypes
    {
        Top = 0,

        Middle = 1,

        Bottom = 2,
        // Names the DPS drivers (025-027) use.
        Center = 3,
        NoneVertical = 4,
        // Names the DPS5600 print-format read uses.
        VerticalAlignToTop = 5,
        VericalAligmentToBottom = 6,
        None = 7,
    }
}
