namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Reserve flag of a DPS batch schedule job.
    /// </summary>
    public enum YapDpsFlagForReserve
    {
        ReserveNumber,
        NotReserveNumber,
        OutOutput,
        NotOutOutput
    }
}
