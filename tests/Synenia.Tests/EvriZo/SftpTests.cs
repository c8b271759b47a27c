/*
 * Uploads a file with SFTP_PrzeslijPlik to StandIns.Sftp, then reads it back from the folder the
 * server keeps under /srv/evrizo-sftp. A second test checks that a host key fingerprint unlike the
 * server's stops the transfer with -1 and a message naming step 3. The expected fingerprint is
 * read from StandIns.SftpHostKeyFile and trimmed of its line ending.
 */
using System;
using System.IO;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E10: SFTP upload (WinSCP replacement over SSH.NET) against stubs/evrizo-sftp.</summary>
    [Collection("EvriZo")]
    public class SftpTests
    {
        [Fact]
        public void Upload_PutsTheFileIntoTheRemoteFolder()
        {
            // A GUID in the name keeps one run from finding another run's remote file.
            string local = Path.Combine(Path.GetTempPath(), "evrizo-sftp-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(local, "raport dobowy");
            string msg;
            int res = new _COMSeldeTec.EvriZo().SFTP_PrzeslijPlik(StandIns.Sftp, "evrizosftp", "sftphaslo", File.ReadAllText(StandIns.SftpHostKeyFile).Trim(), "/upload", local, out msg);
            Assert.True(res == 0, msg);
            // The success message quotes the local path between doubled single quotes.
            Assert.Equal("Transfer (SFTP) pliku ''" + local + "'' zakończył się sukcesem.", msg);
            string remote = Path.Combine("/srv/evrizo-sftp/upload", Path.GetFileName(local));
            Assert.Equal("raport dobowy", File.ReadAllText(remote));
            File.Delete(remote);
            File.Delete(local);
        }

        [Fact]
        public void WrongHostKeyFingerprint_EndsInMinusOneAtStep3()
        {
            string local = Path.Combine(Path.GetTempPath(), "evrizo-sftp-x.txt");
            File.WriteAllText(local, "x");
            string msg;
            int res = new _COMSeldeTec.EvriZo().SFTP_PrzeslijPlik(StandIns.Sftp, "evrizosftp", "sftphaslo", "ssh-ed25519 255 AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA", "/upload", local, out msg);
            Assert.Equal(-1, res);
            Assert.Equal("Host key wasn't verified! (krok=3)", msg);
        }
    }
}
