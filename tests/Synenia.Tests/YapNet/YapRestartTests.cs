using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Synenia.Tests.YapNet
{
    // The event-log code asks for a machine restart (ShutDown -r) after creating its source.
    // Off Windows the restart controller must start nothing.
    public class YapRestartTests
    {
        [Fact]
        public void Restart_OffWindows_StartsNoShutDown()
        {
            string dir = Path.Combine(Path.GetTempPath(), "yap-restart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string marker = Path.Combine(dir, "called");
            // A ShutDown on PATH that only records that it was called.
            string fake = Path.Combine(dir, "ShutDown");
            File.WriteAllText(fake, "#!/bin/sh\necho \"$@\" > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + fake).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Type t = typeof(Synenia.YapTools.YapArgs).Assembly.GetType("Synenia.YapTools.SystemWindows.YapSystemWindowsRestartKontroler");
                t.GetMethod("Restart", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { 30, "test" });
                System.Threading.Thread.Sleep(500);
                Assert.False(File.Exists(marker));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }
    }
}
