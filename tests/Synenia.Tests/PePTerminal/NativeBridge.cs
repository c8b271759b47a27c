using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Synenia.Tests.PePTerminal
{
    /// <summary>
    /// The xunit runner shadow-copies the test assemblies, so Mono would look for libPosBridge.so (the
    /// PosBridge stand-in) beside the copies; loading it once from the build folder lets the DllImport
    /// of QuaraNor find it by its name.
    /// </summary>
    public static class NativeBridge
    {
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        private static readonly IntPtr handle = dlopen(Path.Combine(Path.GetDirectoryName(new Uri(typeof(NativeBridge).Assembly.CodeBase).LocalPath), "libPosBridge.so"), 0x102);

        public static void Load() { GC.KeepAlive(handle); }
    }
}
