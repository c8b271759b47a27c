using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EvriZo
{
    /// <summary>
    /// Where there are no Windows ACLs (Mono on Linux throws PlatformNotSupportedException for
    /// them), "Everyone full control" is given as mode 0777: on the file, or on the folder and
    /// everything below it, as the inherited ACL rule would reach it.
    /// </summary>
    internal static class UprawnieniaUnix
    {
        public static bool BrakAcl
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        private const uint Wszystkim = 511; // 0777

        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, uint mode);

        /// <summary>0 when every entry got the mode, -1 when one could not be changed.</summary>
        public static int Pelne(string path)
        {
            int res = chmod(path, Wszystkim) == 0 ? 0 : -1;
            if (Directory.Exists(path))
                foreach (string entry in Directory.GetFileSystemEntries(path, "*", SearchOption.AllDirectories))
                    if (chmod(entry, Wszystkim) != 0) res = -1;
            return res;
        }
    }
}
