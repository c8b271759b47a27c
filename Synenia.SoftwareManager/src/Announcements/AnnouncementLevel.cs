/*
 * Three severity values for announcements, from Info through Error.
 */
namespace Synenia.SoftwareManager.Announcements
{
    public enum AnnouncementLevel
    {
        Info,
        Warning,
        Error
    }
}
