/*
 * Base exception for the FTP client. Subclasses such as the connection-failure exception pass a
 * fixed message through these constructors.
 */
using System;

namespace Synenia.Driver.YapFtpClient.Exceptions
{
    /// <summary>
    /// Base of the FTP client's exceptions.
    /// </summary>
    public class YapFtpClientException : Exception
    {
        public YapFtpClientException(string message)
            : base(message)
        {
        }

        public YapFtpClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
