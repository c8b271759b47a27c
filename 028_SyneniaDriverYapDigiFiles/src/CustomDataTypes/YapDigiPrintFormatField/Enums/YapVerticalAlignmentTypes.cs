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
    }
}
