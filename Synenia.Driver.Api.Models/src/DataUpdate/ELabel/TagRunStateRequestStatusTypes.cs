/*
 * Request states for a tag run, with sparse values 0, 1 and 21.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ELabel
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TagRunStateRequestStatusTypes
    {
        RequestUpdate = 1,

        RequestAbort = 21,
        
        /// <summary>
        /// Unknown is 0, so an unset field equals Unknown.
        /// </summary>
        Unknown = 0
    }
}
