/*
 * Playlist log results numbered 0 to 3 by position, with Success as 0 and the default.
 */
namespace Synenia.Driver.Api.Models.Reports.Playlists
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PlaylistLogStatusResultType
    {
        Success,

        InterruptByPLU,

        InterruptByOther,

        FileNotFound
    }
}
