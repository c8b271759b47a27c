/*
 * Label rotations whose values equal the angle number, from 0 to 270.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Labels
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateLabelRotation
    {
        Angle0 = 0,

        Angle90 = 90,

        Angle180 = 180,

        Angle270 = 270,

        /// <summary>
        /// None is an alias of Angle0, so both equal 0 and an unset value means no rotation.
        /// </summary>
        None = Angle0,
    }
}
