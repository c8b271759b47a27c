namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Code used by a PLU's additional (multi) barcode.
    /// </summary>
    public enum YapMultiBarcodeCodes
    {
        EAN128A,
        FormatCD
    }
}
