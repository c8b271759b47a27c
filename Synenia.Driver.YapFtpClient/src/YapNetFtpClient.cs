using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Synenia.Driver.YapFtpClient
{
    /// <summary>
    /// Ftp istemcisi as the device drivers create it: a host name or an IP address, and port 0
    /// for the default FTP port 21.
    /// </summary>
    public class YapNetFtpClient : YapFtpClient
    {
        /// <summary>
        /// Ftp istemci yapici metodu.
        /// </summary>
        /// <param name="host">Host name or IP address.</param>
        /// <param name="port">Port numarasi (0: 21).</param>
        /// <param name="ftpLogin">FTP kullanici adi.</param>
        /// <param name="ftpPassword">FTP sifresi.</param>
        public YapNetFtpClient(string host, int port, string ftpLogin, string ftpPassword)
            : base(ResolveHost(host), port == 0 ? defaultPort : port, ftpLogin, ftpPassword)
        {
        }

        /// <summary>
        /// Whether the device asked to save its communication data as files.
        /// </summary>
        public bool SaveCommunicationData { get; set; }

        /// <summary>
        /// Directory for the saved communication data.
        /// </summary>
        public string SaveCommunicationDirectory { get; set; }

        /// <summary>
        /// An IP address is kept as given; a host name becomes its first IPv4 address.
        /// </summary>
        private static string ResolveHost(string host)
        {
            System.Net.IPAddress address;
            if (System.Net.IPAddress.TryParse(host, out address))
                return host;

            return Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
        }
    }
}
