/*
 * Checks mail sending and .eml building. SendMail is driven against the SMTP server at
 * StandIns.Smtp, and the message it produced is found as the one new .eml in StandIns.SmtpSpool.
 * The e-mail builder is checked through a replacement xdg-open put first on PATH, whose log names
 * the file it was asked to open. The Collection attribute keeps these tests from running alongside
 * the rest of the EvriZo collection, which the before/after spool comparison depends on.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E7 SendMail against stubs/evrizo-smtp; E16 .eml builder opened by stubs/evrizo-mailclient.</summary>
    [Collection("EvriZo")]
    public class MailTests
    {
        /// <summary>
        /// Returns the .eml files now in the spool, or an empty array while the folder does not
        /// exist yet, so the very first send can still be compared against it.
        /// </summary>
        private static string[] Spool()
        {
            return Directory.Exists(StandIns.SmtpSpool) ? Directory.GetFiles(StandIns.SmtpSpool, "*.eml") : new string[0];
        }

        [Fact]
        public void SendMail_FirstAddressIsToAndTheRestCc()
        {
            // Taken before sending so that Except below leaves only the file of this message;
            // Single fails if none or more than one appeared.
            string[] before = Spool();
            string subject = "Raport " + Guid.NewGuid().ToString("N");
            string err;
            // The first address of the semicolon-separated list is expected on To and the second
            // on Cc; 0 means sent, and otherwise err becomes the assertion message.
            int res = new _COMSeldeTec.EvriZo().SendMail("sklep@example.test", "kierownik@example.test;biuro@example.test", "Treść raportu", subject,
                StandIns.Smtp, "sklep@example.test", "mailhaslo", out err);
            Assert.True(res == 0, err);
            string eml = File.ReadAllText(Spool().Except(before).Single());
            Assert.Contains(subject, eml);
            Assert.Contains("To: kierownik@example.test", eml);
            // Headers are found line by line after splitting on '\n'; First throws when there is
            // no Cc line.
            Assert.Contains("biuro@example.test", eml.Split('\n').First(l => l.StartsWith("Cc:", StringComparison.OrdinalIgnoreCase)));
        }

        [Fact]
        public void SendMail_WrongPassword_EndsInMinusOneWithTheServerAnswer()
        {
            string err;
            // A password the server rejects gives -1, and err must carry the server's answer
            // rather than stay empty.
            int res = new _COMSeldeTec.EvriZo().SendMail("sklep@example.test", "kierownik@example.test", "x", "x", StandIns.Smtp, "sklep@example.test", "zle", out err);
            Assert.Equal(-1, res);
            Assert.NotEqual("", err);
        }

        [Fact]
        public void EmailBuilder_WritesAnUnsentEmlAndOpensIt()
        {
            string bin = "/tmp/evrizo-mailclient/bin";
            Assert.True(File.Exists(bin + "/xdg-open"), "stubs/evrizo-mailclient/start.sh has not run");
            // Putting the folder first on PATH makes the builder's xdg-open call reach the logging
            // script instead of a system one.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            string attachment = Path.Combine(Path.GetTempPath(), "evrizo-zalacznik.txt");
            File.WriteAllText(attachment, "zalacznik");
            string komunikat;
            int res = new _COMSeldeTec.EvriZo().GenerujEmailIOtworzWKlienciePocztowym("a@example.test;b@example.test", "Zamówienie", "Proszę o dostawę", attachment, "", out komunikat);
            Assert.True(res == 0, komunikat);
            string opened = null;
            // The file is opened by a separate process, so the log is polled every 100 ms for up
            // to 50 rounds, about 5 seconds, for a line naming an EmailBody_ file.
            for (int i = 0; i < 50 && opened == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                if (File.Exists("/tmp/evrizo-mailclient/opened.log"))
                    opened = File.ReadAllLines("/tmp/evrizo-mailclient/opened.log").LastOrDefault(l => l.Contains("EmailBody_"));
            }
            Assert.NotNull(opened);
            string eml = File.ReadAllText(opened);
            // The header X-Unsent: 1 must open the file, so the client treats it as a message
            // still to be sent.
            Assert.StartsWith("X-Unsent: 1", eml);
            Assert.Contains("b@example.test", eml);
            Assert.Contains("evrizo-zalacznik.txt", eml);
        }
    }
}
