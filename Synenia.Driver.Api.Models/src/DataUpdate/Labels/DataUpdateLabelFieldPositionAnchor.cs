/*
 * Anchor of a label field's position: TopLeft (0, the default), BottomLeft (1) or Center (2).
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Labels
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateLabelFieldPositionAnchor
    {
        TopLeft = 0,

        BottomLeft = 1,
        Center = 2
    }
}
