/*
 * Batch states for a job batch schedule. Scheduled is 0 and is therefore the default.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateBatchStatus
    {
        Scheduled = 0,

        Complete = 1,

        /// <summary>
        /// COMPLETED equals Complete (1), while NOT_COMPLETE is a separate value, 2.
        /// </summary>
        COMPLETED = Complete,

        NOT_COMPLETE = 2,

        Registration = 3,

        Transmission = 4
    }
}
