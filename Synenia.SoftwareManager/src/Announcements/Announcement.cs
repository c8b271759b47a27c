/*
 * Holds one announcement: an identifier, a severity level, a creation time and localized content.
 */
using System;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.Announcements
{
    public class Announcement
    {
        public Guid Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public AnnouncementLevel Level { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public DateTime Created { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public LocalizedContent Content { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Announcement()
        {
            // Content starts as an empty object, so a freshly built announcement never has null
            // content and callers can fill it without a null check.
            Content = new LocalizedContent();
        }
    }
}
