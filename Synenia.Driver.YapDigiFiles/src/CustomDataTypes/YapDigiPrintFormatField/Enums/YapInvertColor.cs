namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Background inversion of an RM5800 print format field (the scale's number).
    /// </summary>
    public enum YapInvertColor
    {
    }
}
