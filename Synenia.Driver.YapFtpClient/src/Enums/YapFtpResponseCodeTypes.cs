namespace Synenia.Driver.YapFtpClient.Enums
{
    /// <summary>
    /// FTP yanit kodlari. The value is the three-digit reply code, so a reply is cast straight to
    /// this type; NoReply and UnknownCode are not FTP codes.
    /// </summary>
    public enum YapFtpResponseCodeTypes
    {
        UnknownCode = -1,
        NoReply = 0,
        ConnectionAlreadyOpen = 125,
        FileStatusOK = 150,
        CommandOkay = 200,
        CommandNotImplemented = 202,
        ServiceReady = 220,
        ClosingConnection = 226,
        EnteringPassiveMode = 227,
        LoginSuccess = 230,
        FileActionComplete = 250,
        PathCreated = 257,
        NameAccepted = 331,
        FileActionPendingInfo = 350
    }
}
