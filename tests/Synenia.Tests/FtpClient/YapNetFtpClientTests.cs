/*
 * Exercises YapNetFtpClient end to end against a local FTP server whose admin home lies under
 * Root, so each remote step is checked both through the client and by reading the server's folder
 * directly. Each test builds its client with NewClient and connects. The theory then works inside
 * a freshly named directory and disconnects in a finally block, so a failed assertion still closes
 * the connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;
using Xunit;

namespace Synenia.Tests.FtpClient
{
    /// <summary>
    /// Runs against the scale FTP stand-in (stubs/ftp/start.sh): 127.0.0.1:$FTP_STUB_PORT (2121),
    /// homes under $FTP_STUB_ROOT (/tmp/synenia-ftp).
    /// </summary>
    public class YapNetFtpClientTests
    {
        /// <summary>
        /// Read once, when the type is first used; without the variables the defaults apply, and an
        /// unparsable port value makes the type initializer throw, failing every test in the class.
        /// </summary>
        private static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("FTP_STUB_PORT") ?? "2121");
        private static readonly string Root = Environment.GetEnvironmentVariable("FTP_STUB_ROOT") ?? "/tmp/synenia-ftp";

        /// <summary>
        /// Password is a parameter so the login test can start with a wrong one and correct it on
        /// the same client.
        /// </summary>
        private static YapNetFtpClient NewClient(YapFtpModes mode, string password = "admin")
        {
            // a host name, as the drivers pass it; the active-mode settings as the devices set them
            return new YapNetFtpClient("localhost", Port, "admin", password)
            {
                FtpMode = mode,
                AllowRandomDataPort = true,
                ActiveModeMinPort = 20000,
                ActiveModeMaxPort = 60000
            };
        }

        /// <summary>
        /// Downloads into memory and returns the bytes so Assert.Equal can compare whole files; an
        /// exception from GetData propagates before ToArray runs.
        /// </summary>
        private static byte[] Download(YapFtpClient client, string remoteFileName)
        {
            using (var stream = new MemoryStream())
            {
                client.GetData(stream, remoteFileName);
                return stream.ToArray();
            }
        }

        [Theory]
        [InlineData(YapFtpModes.Passive)]
        [InlineData(YapFtpModes.Active)]
        public void UploadsListsDownloadsRenamesAndDeletesAFile(YapFtpModes mode)
        {
            // Eight hex characters of a fresh Guid give each theory case its own directory, so
            // cases and leftover runs do not collide.
            var dir = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // CRLF line ends are included so any change to line endings during transfer fails the
            // byte-for-byte comparison below.
            var data = Encoding.ASCII.GetBytes("1,2,3\r\n" + new string('x', 3000) + "\r\n");
            var client = NewClient(mode);
            client.Connect();
            try
            {
                client.CreateDirectory(dir);
                client.ChangeDirectory(dir);

                client.SendData(data, "PLU0DALL.CSV");

                // Checks the server's disk directly: exactly one file, under its remote name,
                // lands in the new directory below the admin home.
                Assert.Equal(new[] { "PLU0DALL.CSV" }, Directory.GetFiles(Path.Combine(Root, "admin", dir)).Select(Path.GetFileName));
                Assert.Equal(data, Download(client, "PLU0DALL.CSV"));
                // a local write that fails (read-only stream) fails the download
                Assert.Throws<YapFtpClientException>(() => client.GetData(new MemoryStream(new byte[0], false), "PLU0DALL.CSV"));

                client.RenameFile("PLU0DALL.CSV", "PLU0UALL.CSV");
                Assert.Equal(data, Download(client, "PLU0UALL.CSV"));
                // After the rename the old name must no longer download, and the client reports
                // that as YapFtpClientException.
                Assert.Throws<YapFtpClientException>(() => Download(client, "PLU0DALL.CSV"));

                client.DeleteFile("PLU0UALL.CSV");
                Assert.Empty(Directory.GetFiles(Path.Combine(Root, "admin", dir)));
                // Leaves the directory before removing it; DeleteDirectory is expected to succeed
                // once the directory is empty.
                client.ChangeDirectory("..");
                client.DeleteDirectory(dir);
            }
            finally
            {
                client.Disconnect();
            }
            // Checked after Disconnect, so the removal is confirmed on disk apart from any client
            // state.
            Assert.False(Directory.Exists(Path.Combine(Root, "admin", dir)));
        }

        [Fact]
        public void WrongPasswordRaisesTheClientsOwnException()
        {
            var client = NewClient(YapFtpModes.Passive, "wrong");

            // The rejected login surfaces from Connect as YapFtpClientConnectionFailedException,
            // not a general exception type.
            Assert.Throws<YapFtpClientConnectionFailedException>(() => client.Connect());
            // the failed login leaves the client closed: the password can be put right and connect again
            client.Password = "admin";
            client.Connect();
            Assert.True(client.Connected);
            client.Disconnect();
        }
    }
}
