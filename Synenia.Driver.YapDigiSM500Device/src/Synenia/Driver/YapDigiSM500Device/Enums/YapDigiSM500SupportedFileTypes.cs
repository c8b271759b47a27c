namespace Synenia.Driver.YapDigiSM500Device.Enums
{
    /// <summary>
    /// File types the SM500 device frames itself; Unknown means the SMTCP base handles the file.
    /// </summary>
    public enum YapDigiSM500SupportedFileTypes
    {
        Unknown = 0,
    }
}
