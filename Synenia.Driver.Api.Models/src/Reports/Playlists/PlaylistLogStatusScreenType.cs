namespace Synenia.Driver.Api.Models.Reports.Playlists
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Value 1 has no name. FullScreen = 0 is the default, and PartialScreen is fixed at 2.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PlaylistLogStatusScreenType
    {
        /// <summary>
        /// The entire screen has been used to show the playlist item, exactly one media was displayed/played (e.g. an image might be a screen-sized image, or a video might have played full-screen)
        /// </summary>
        FullScreen = 0,

        /// <summary>
        /// Part of the screen was used (e.g. a window was shown, with the image being a window-sized image instead of a screen-sized image).
        /// </summary>
        PartialScreen = 2
    }
}
