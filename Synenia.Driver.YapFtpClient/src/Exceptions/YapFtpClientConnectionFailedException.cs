namespace Synenia.Driver.YapFtpClient.Exceptions
{
    /// <summary>
    /// The FTP server could not be reached, did not greet, or refused the login.
    /// </summary>
    public class YapFtpClientConnectionFailedException : YapFtpClientException
    {
        public YapFtpClientConnectionFailedException()
            : base("Connection to the FTP server failed.")
        {
        }
    }
}
