using Xunit;

namespace Synenia.Tests.EvriZo
{
    // EvriZo's jobs change process-wide settings (certificate callback, default proxy), so its
    // tests run one after another in one collection.
    [CollectionDefinition("EvriZo")]
    public class EvriZoCollection
    {
    }

    /// <summary>Addresses of the stand-ins in stubs/evrizo-* (started by their start.sh).</summary>
    internal static class StandIns
    {
        public const string Payback = "http://127.0.0.1:18082/PosServices";
        public const string Kex = "http://127.0.0.1:18081/KEXWebService";
        public const string GService = "https://127.0.0.1:18443/GService.svc";
        public const string GServiceCert = "/tmp/evrizo-gservice/cert.pem";
        public const string PwRest = "http://127.0.0.1:18083";
        public const string Ntp = "127.0.0.1:18123";
        public const string Smtp = "127.0.0.25";
        public const string SmtpSpool = "/tmp/evrizo-smtp";
        public const string Sftp = "127.0.0.1:18022";
        public const string SftpHostKeyFile = "/tmp/evrizo-sftp/fingerprint";
    }
}
