namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Kind of a PLU's additional (multi) barcode.
    /// </summary>
    public enum YapMultiBarcodeTypes
    {
        Default,
        PackedDate
    }
}
