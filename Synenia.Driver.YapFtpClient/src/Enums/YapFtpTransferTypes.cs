namespace Synenia.Driver.YapFtpClient.Enums
{
    /// <summary>
    /// FTP aktarim tipi: Binary sends TYPE I, ASCII sends TYPE A.
    /// </summary>
    public enum YapFtpTransferTypes
    {
        Binary,
        ASCII
    }
}
