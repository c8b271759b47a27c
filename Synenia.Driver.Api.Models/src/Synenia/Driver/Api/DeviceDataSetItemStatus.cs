namespace Synenia.Driver.Api
{
    /// <summary>
    /// Device update status
    /// </summary>
    public enum DeviceDataSetItemStatus
    {
        /// <summary>
        /// Updated
        /// </summary>
        Updated = 1,

        /// <summary>
        /// Deleted
        /// </summary>
        Deleted = 2,

        /// <summary>
        /// Error
        /// </summary>
        Error = 3,

        Transmitted = Updated,

        TransmissionFailed = Error
    }
}
