/*
 * Signals a failed FTP login, either with a fixed Polish message about a wrong login or password,
 * or with a caller's message and cause.
 */
namespace Synenia.Driver.YapFtpClient.Exceptions
{
    public class YapFtpClientAuthenticationFailedException : YapFtpClientException
    {
        public YapFtpClientAuthenticationFailedException()
            : base("Nie można nawiązać połączenia z serwerem Ftp. Błędny login/hasło")
        {
            
        }

        /// <summary>
        /// Keeps the underlying failure as the inner exception, so its details and stack trace stay
        /// reachable.
        /// </summary>
        public YapFtpClientAuthenticationFailedException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
