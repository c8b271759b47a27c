namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// State of a DPS batch.
    /// </summary>
    public enum YapDpsBatchStatus
    {
        Registration,
        Transmission,
        NotComplete,
        Completed
    }
}
