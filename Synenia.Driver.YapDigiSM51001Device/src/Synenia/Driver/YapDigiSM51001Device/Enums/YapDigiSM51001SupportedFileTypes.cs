namespace Synenia.Driver.YapDigiSM51001Device.Enums
{
    /// <summary>
    /// File types the SM51001 device frames itself; the value is the file-type byte (codes of the SM5100 family).
    /// Unknown means the SMTCP base handles the file.
    /// </summary>
    public enum YapDigiSM51001SupportedFileTypes
    {
        Unknown = 0,
        SpecificationFile = 45,
        PLUTransactionFile = 46,
        PLUTotalFile = 38,
        ClerkTotalFile = 69,
        DepartmentTotalFile = 33,
        MainGroupTotalFile = 36,
    }
}
