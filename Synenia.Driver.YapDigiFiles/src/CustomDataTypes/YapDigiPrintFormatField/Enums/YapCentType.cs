namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Centring of an RM5800 print format field (the scale's number).
    /// </summary>
    public enum YapCentType
    {
    }
}
