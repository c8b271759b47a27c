/*
 * Pairs a content string with its locale string; neither value is checked.
 */
namespace Synenia.SoftwareManager.Announcements
{
    public class LocalizedContent
    {
        public string Content { get; set; }
        public string Locale { get; set; }
    }
}
