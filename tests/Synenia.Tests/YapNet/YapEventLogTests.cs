using System;
using System.IO;
using System.Linq;
using Synenia.YapTools.DziennikZdarzen;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class YapEventLogTests
    {
        // Y8: the application event log (type Aplikacja = Windows event log) creates its source on first use
        // and writes the entry; under Mono it goes to the file-backed event log. Creating the source is where
        // Windows sizes and clears the log and restarts the machine (ShutDown -r): off Windows that step
        // ends before it, so a ShutDown on PATH that only records its call is never started.
        [Fact]
        public void First_entry_creates_the_source_and_is_written_and_nothing_restarts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "yap_eventlog_" + Path.GetRandomFileName());
            string name = "YapNetTest" + Path.GetRandomFileName().Replace(".", "");
            string bin = Path.Combine(dir, "bin");
            string marker = Path.Combine(dir, "shutdown-called");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "ShutDown"), "#!/bin/sh\necho \"$@\" > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "ShutDown")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);
            YapDziennikZdarzenKontroler log;
            try
            {
                log = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Aplikacja, name);
                log.DodajInformacje("Start sterownika");
                log.DodajBlad("Błąd licencji");
                System.Threading.Thread.Sleep(500);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Assert.False(File.Exists(marker));

            Assert.Equal(name, log.DziennikZdarzenNazwa);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, name), "*.log").Length);
            Assert.Contains("Start sterownika", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, name), "*.log").OrderBy(f => f).First()));
        }
    }
}
