/*
 * Whether an image has the Label (0) or NonLabel (1) purpose.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Images
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateImagePurpose
    {
        Label,

        NonLabel,

        /// <summary>
        /// Unknow is an alias of Label, so an unset value equals both.
        /// </summary>
        Unknow = Label
    }
}
