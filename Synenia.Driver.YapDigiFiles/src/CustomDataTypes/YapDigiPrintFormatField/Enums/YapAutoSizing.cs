namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Automatic fitting of an RM5800 print format field's data (the scale's number).
    /// </summary>
    public enum YapAutoSizing
    {
    }
}
