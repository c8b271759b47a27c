/*
 * Request body that AnnouncementsManager serializes to JSON and posts; its three strings identify
 * the product, its version and the licence, filled from defaults when the caller passes none.
 */
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.Announcements
{
    public class GetAnnouncementsRequest
    {
        public string ProductName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ProductVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string LicenceId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
