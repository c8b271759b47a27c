using System;
using System.IO;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E1, E3, E8, E9: the jobs that need no server.</summary>
    [Collection("EvriZo")]
    public class LocalJobsTests
    {
        [Fact]
        public void LibraryVersion_IsTheAssemblyVersion()
        {
            // Must follow the assembly version and change with it.
            Assert.Equal("14.5.0.0", new _COMSeldeTec.EvriZo().WersjaBiblioteki());
        }

        private static string Mode(string path)
        {
            // GNU stat's %a prints the octal mode without a leading zero, so 0777 reads "777". The
            // path is quoted for spaces.
            var psi = new System.Diagnostics.ProcessStartInfo("stat", "-c %a \"" + path + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = System.Diagnostics.Process.Start(psi))
                return p.StandardOutput.ReadToEnd().Trim();
        }

        // No Windows ACLs here: "Everyone full control" is mode 0777, on the folder and what lies below it.
        [Fact]
        public void FullRights_OnFolderAndFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "evrizo-acl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            string inner = Path.Combine(dir, "sub", "a.txt");
            File.WriteAllText(inner, "x");
            string single = Path.Combine(Path.GetTempPath(), "evrizo-acl-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(single, "x");
            try
            {
                // Checking a file two levels down shows that the rights reach below the folder.
                Assert.Equal(0, new _COMSeldeTec.EvriZo().UstawUprawnieniaPelneFolder(dir));
                Assert.Equal("777", Mode(inner));
                Assert.Equal(0, new _COMSeldeTec.EvriZo().UstawUprawnieniaPelnePlik(single));
                Assert.Equal("777", Mode(single));
            }
            finally
            {
                Directory.Delete(dir, true);
                File.Delete(single);
            }
        }

        [Fact]
        public void InternetCheck_ResolvesTheName()
        {
            bool available;
            string err, inner;
            Assert.Equal(0, new _COMSeldeTec.EvriZo().GetIsInternetAvailable("localhost", out available, out err, out inner));
            Assert.True(available);
            // Names under .invalid never resolve, so this gives -1, available false and a message.
            Assert.Equal(-1, new _COMSeldeTec.EvriZo().GetIsInternetAvailable("no-such-host.invalid", out available, out err, out inner));
            Assert.False(available);
            Assert.NotEqual("", err);
        }

        private static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void XmlValidation_AcceptsAValidFile_AndReportsTheFirstErrorWithItsLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "evrizo-xsd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string xsd = Write(dir, "s.xsd", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Paragon\"><xs:complexType><xs:sequence>" +
                    "<xs:element name=\"Kwota\" type=\"xs:decimal\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");
                string good = Write(dir, "good.xml", "<Paragon><Kwota>12.50</Kwota></Paragon>");
                string bad = Write(dir, "bad.xml", "<Paragon>\n<Kwota>abc</Kwota></Paragon>");
                string message;
                Assert.Equal(0, new _COMSeldeTec.EvriZo().XMLValidation(good, xsd, out message));
                Assert.Equal(1, new _COMSeldeTec.EvriZo().XMLValidation(bad, xsd, out message));
                Assert.Contains("Linia: 2", message);
                // A missing file also gives 1; only the message tells it apart from an invalid
                // one.
                Assert.Equal(1, new _COMSeldeTec.EvriZo().XMLValidation(Path.Combine(dir, "none.xml"), xsd, out message));
                Assert.StartsWith("Brak pliku XML w podanej lokalizacji", message);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
