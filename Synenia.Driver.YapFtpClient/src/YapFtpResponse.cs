using Synenia.Driver.YapFtpClient.Enums;

namespace Synenia.Driver.YapFtpClient
{
    /// <summary>
    /// FTP yaniti: the reply code and the text after it. A struct, so the client's field can be
    /// filled without creating it first.
    /// </summary>
    public struct YapFtpResponse
    {
        /// <summary>
        /// Yanit kodu.
        /// </summary>
        public YapFtpResponseCodeTypes ID;
        /// <summary>
        /// Yanit metni.
        /// </summary>
        public string Text;
    }
}
