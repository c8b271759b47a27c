namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// These numbers are file codes; Narrow is 3 even though it is listed after Wide.
    /// </summary>
    public enum YapBarcodeSizes
    {
        Standard = 0,

        Medium = 1,

        Wide = 2,

        Narrow = 3,
        // The size used when a label field names none.
        Size1mm = Standard,
        // Names the DPS5600 print-format read uses.
        Small = 4,
        Normal = 5,
        Large = 6,
        Verysmall = 7,
    }
}
