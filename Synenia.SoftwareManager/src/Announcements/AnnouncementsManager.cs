/*
 * Fetches announcements from a web API for the current licence and product and keeps the latest
 * list in memory. GetAnnouncemenets runs CheckAnnoucements, which posts a JSON request and
 * replaces _currentAnnouncements with the reply, or with null on any failure, then returns that
 * shared field. ClearNotification removes entries from the same cached list, so it only affects
 * announcements already fetched, and the next fetch replaces the list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Synenia.SoftwareManager.Licensing;
using Synenia.SoftwareManager.AppInfo;
using Synenia.SoftwareManager.Utils;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.Announcements
{
    public class AnnouncementsManager
    {
        /// <summary>
        /// Base address for requests; a trailing slash is added before use, and a non-empty
        /// endpoint passed to GetAnnouncemenets replaces it for all later calls too.
        /// </summary>
        public string ApiEndpoint;

        private readonly ILicenceManager _licenceManager;
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// Last fetched list; null after a failed fetch, and can also be null if a successful reply
        /// carries no list.
        /// </summary>
        private List<Announcement> _currentAnnouncements;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnnouncementsManager(ILicenceManager licenceManager, IApplicationInfoService applicationInfoService)
        {
            // Default endpoint, built by reversing the characters of the literal, Base64-decoding
            // the result and reading the bytes as UTF-8.
            ApiEndpoint = Encoding.UTF8.GetString(Convert.FromBase64String(string.Join("", "=8SZsBXbhhXZukGch9yL6MHc0RHa".Reverse())));
            _currentAnnouncements = new List<Announcement>();
            _licenceManager = licenceManager;
            _applicationInfoService = applicationInfoService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task CheckAnnoucements(string apiEndpoint, string licenceId = null, string productName = null, string productVersion = null)
        {
            // Each argument left null falls back to the licence manager or the application
            // version, so callers pass only what they want to override.
            var input = new GetAnnouncementsRequest
            {
                LicenceId = licenceId ?? _licenceManager.LicenceId,
                ProductName = productName ?? _licenceManager.ProductName,
                ProductVersion = productVersion ?? _applicationInfoService.GetApplicationInfo().Version
            };
            
            try
            {
                if (!String.IsNullOrEmpty(apiEndpoint))
                    this.ApiEndpoint = apiEndpoint;
                // The trailing slash makes "announcements/get" a path segment below the base,
                // giving base/announcements/get rather than gluing the two names together.
                if (!this.ApiEndpoint.EndsWith("/"))
                    this.ApiEndpoint += "/";
                var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
                var payload = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(input), Encoding.UTF8, "application/json");
                var url = new Uri(this.ApiEndpoint)?.ToString() + "announcements/get";
                // .Result blocks the calling thread until the response arrives; the 15-second
                // timeout bounds that wait.
                var res = httpClient.PostAsync(url, payload).Result;
                var responseContent = await res.Content.ReadAsStringAsync();
                if (res.IsSuccessStatusCode)
                {
                    var data = Newtonsoft.Json.JsonConvert.DeserializeObject<GetAnnouncementsResponse>(responseContent);
                    _currentAnnouncements = data.Announcements;
                }
                else
                {
                    // A non-success status is thrown with the response body so the catch below
                    // treats it like any network or parse failure.
                    throw new Exception(responseContent);
                }
            }
            catch (Exception)
            {
                // Null tells callers of GetAnnouncemenets that the fetch failed, which differs
                // from an empty list.
                _currentAnnouncements = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<Announcement>> GetAnnouncemenets(string apiEndpoint, string licenceId = null, string productName = null, string productVersion = null)
        {
            await CheckAnnoucements(apiEndpoint, licenceId, productName, productVersion);
            return _currentAnnouncements;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearNotification(Guid id)
        {
            if (_currentAnnouncements == null)
                return;
            // ToList iterates over a copy, so removing from the original list does not break the
            // loop; every entry with a matching id is removed, duplicates included.
            foreach(Announcement currentAnnouncement in _currentAnnouncements.ToList().Where(m => m.Id == id))
            {
                _currentAnnouncements.Remove(currentAnnouncement);
            }
        }
    }
}
