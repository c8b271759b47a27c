namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// State of a DPS batch schedule job.
    /// </summary>
    public enum YapDpsJobStatus
    {
        None,
        Operation,
        Inoperative,
        NotComplete,
        Completed,
        Cancelled,
        CancelledUnknownCause
    }
}
