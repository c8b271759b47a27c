namespace Synenia.Driver.YapFtpClient.Enums
{
    /// <summary>
    /// FTP veri baglantisi modu. Default and EPSV open a passive data connection (the client
    /// knows only Passive and Active), YapFTPModeActive is the older name of Active.
    /// </summary>
    public enum YapFtpModes
    {
        Passive,
        Active,
        Default = Passive,
        EPSV = Passive,
        YapFTPModeActive = Active
    }
}
