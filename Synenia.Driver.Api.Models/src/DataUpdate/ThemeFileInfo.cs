/*
 * Pairs a source string with a destination string for a theme file.
 */
namespace Synenia.Driver.Api.Models.DataUpdate
{
    public class ThemeFileInfo
    {
        public string Destination { get; set; }

        public string Source { get; set; }
    }
}
