namespace Synenia.Driver.YapFtpClient.Enums
{
    /// <summary>
    /// FTP sunucu tipi.
    /// </summary>
    public enum YapFtpServerTypes
    {
        Unknown
    }
}
