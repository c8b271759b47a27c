/*
 * Update states for a tag run, with sparse values 1, 2, 10 and 12.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ELabel
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TagRunStateUpdateStatusTypes
    {
        UpdateSuccessful   = 1,

        UpdateInProgress   = 2,

        UpdateFailed       = 10,

        Validation         = 12,

        /// <summary>
        /// Unknown is 0, so an unset field equals Unknown.
        /// </summary>
        Unknown            = 0,
    }
}
