/*
 * Job states with explicit values, where 2 is unused and COMPLETED is an alias of Complete (1).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateJobStatus
    {
        Scheduled = 0,

        Complete = 1,

        /// <summary>
        /// InProgres is 3 because 2 is skipped, so a job status of 2 has no name.
        /// </summary>
        InProgres = 3,

        OnHold = 4,

        COMPLETED = Complete,

        NOT_COMPLETE = 5,

        CANCELED = 6,

        None = 7,

        EndingProcessing = 8,

        Inoperative = 9,

        Operation = 10
    }
}
