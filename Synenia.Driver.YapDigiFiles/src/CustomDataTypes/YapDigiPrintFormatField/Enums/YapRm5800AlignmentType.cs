namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Text alignment of an RM5800 print format field (the scale's number).
    /// </summary>
    public enum YapRm5800AlignmentType
    {
    }
}
