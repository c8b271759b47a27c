/*
 * Wraps a list of Announcement objects; the list starts empty rather than null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Synenia.SoftwareManager.Announcements
{
    public class GetAnnouncementsResponse
    {
        public List<Announcement> Announcements { get; set; } = new List<Announcement>();
    }
}
