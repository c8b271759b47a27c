namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Status of a barcode field: not entered, entered at the scale, constant, or printed.
    /// </summary>
    public enum YapBarcodeFieldStatusTypes
    {
        NOENTRY,
        ENTRY,
        CONST,
        Print
    }
}
