// Stands in for the WinSCP .NET assembly (WinSCPnet.dll), which is not served as a package here.
// Only the members EvriZo's SFTP_PrzeslijPlik calls are present; the transfer itself is done by SSH.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Renci.SshNet;

namespace WinSCP
{
    public enum Protocol { Sftp }

    public enum TransferMode { Binary }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// "ssh-ed25519 255 &lt;base64 SHA-256&gt;", "ssh-rsa 2048 xx:xx:..." (MD5) or just the
        /// fingerprint part. Without it the host key is not verified and the session is refused.
        /// </summary>
        public string SshHostKeyFingerprint { get; set; }
    }

    public sealed class TransferOptions
    {
        public bool PreserveTimestamp { get; set; }
        public TransferMode TransferMode { get; set; }
    }

    public sealed class TransferEventArgs
    {
        public string FileName { get; internal set; }
    }

    public sealed class TransferOperationResult
    {
        public List<TransferEventArgs> Transfers { get; } = new List<TransferEventArgs>();
        internal List<Exception> Failures { get; } = new List<Exception>();

        /// <summary>Throws the first failure of the operation, if there was one.</summary>
        public void Check()
        {
            if (Failures.Count > 0)
                throw new Exception(Failures[0].Message, Failures[0]);
        }
    }

    public sealed class Session : IDisposable
    {
        private SftpClient _client;

        public void Open(SessionOptions sessionOptions)
        {
            if (_client != null)
                throw new InvalidOperationException("Session is already opened");
            // Protocol is ignored, and the session is always SFTP.
            ConnectionInfo ci = new ConnectionInfo(sessionOptions.HostName,
                sessionOptions.PortNumber > 0 ? sessionOptions.PortNumber : 22,
                sessionOptions.UserName,
                new PasswordAuthenticationMethod(sessionOptions.UserName, sessionOptions.Password ?? ""));
            SftpClient client = new SftpClient(ci);
            string expected = sessionOptions.SshHostKeyFingerprint;
            client.HostKeyReceived += (s, e) => e.CanTrust = FingerprintMatches(expected, e.HostKey, e.FingerPrint);
            try
            {
                client.Connect();
            }
            catch (Renci.SshNet.Common.SshConnectionException ex) when (ex.Message.Contains("Key exchange negotiation failed"))
            {
                client.Dispose();
                throw new Exception("Host key wasn't verified!", ex);
            }
            catch
            {
                client.Dispose();
                throw;
            }
            _client = client;
        }

        private static bool FingerprintMatches(string expected, byte[] hostKey, byte[] md5)
        {
            if (string.IsNullOrEmpty(expected))
                return false;
            string fp = expected.Trim().Split(' ').Last();
            string sha256;
            using (SHA256 sha = SHA256.Create())
                sha256 = Convert.ToBase64String(sha.ComputeHash(hostKey)).TrimEnd('=');
            string md5Hex = string.Join(":", md5.Select(b => b.ToString("x2")));
            return fp.TrimEnd('=') == sha256 || string.Equals(fp, md5Hex, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uploads one local file. A remote path ending in "/" keeps the local file name.
        /// </summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            if (_client == null)
                throw new InvalidOperationException("Session is not opened");
            TransferOperationResult result = new TransferOperationResult();
            string target = remotePath.EndsWith("/") ? remotePath + Path.GetFileName(localPath) : remotePath;
            try
            {
                // Opens localPath as one literal file, so a wildcard mask that WinSCP would expand
                // fails and is recorded as a failure. The options argument is ignored, so
                // timestamps are not kept, unlike WinSCP, where PreserveTimestamp defaults to
                // true.
                using (FileStream fs = File.OpenRead(localPath))
                    _client.UploadFile(fs, target, true);
                if (remove)
                    File.Delete(localPath);
                result.Transfers.Add(new TransferEventArgs { FileName = localPath });
            }
            catch (Exception ex)
            {
                result.Failures.Add(ex);
            }
            return result;
        }

        public void Close()
        {
            if (_client != null)
            {
                _client.Disconnect();
                _client.Dispose();
                _client = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
