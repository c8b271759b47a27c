/*
 * Reserve settings valued 0 to 5. The enum has no Flags attribute, so each value is a single
 * choice rather than a bit.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateFlagForReserve
    {
        Pack = 0,

        Weight = 1,

        OutOutput = 2,

        NotOutOutput = 3,

        RESERVE_NUMBER = 4,

        NOT_RESERVE_NUMBER = 5
    }
}
