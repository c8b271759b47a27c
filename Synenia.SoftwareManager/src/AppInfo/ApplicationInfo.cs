/*
 * Holds version strings for the application; ApplicationInfoService fills them from the entry
 * assembly, and ToString returns the short form.
 */
using System;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.AppInfo
{
    /// <summary>
    /// Class to provide information about the application version
    /// </summary>
    public class ApplicationInfo
    {
        public string Version { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string InformationalVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Text before any '+' in the informational version, followed by '[' and up to 12
        /// characters after it, e.g. "1.2.3+abcdef0123456789" gives "1.2.3[abcdef012345".
        /// </summary>
        public string ShortInformationalVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return ShortInformationalVersion;
        }
    }
}
