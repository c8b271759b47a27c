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
    }
}
