/*
 * Supplies fixed English messages for the FTP client's exceptions, one parameterless method per
 * refused or failed operation, and each returns a constant literal.
 */
namespace Resources
{
    /// <summary>
    /// Messages of the FTP client's exceptions.
    /// </summary>
    public static class ResourceStrings
    {
        /// <summary>
        /// This message refuses a time-out change during a connection. The port, login, password
        /// and IP address messages state the same rule for their own settings.
        /// </summary>
        public static string ConnectionTimeOutChangeFailedMessage()
        {
            return "Time-outs cannot be changed while connected.";
        }

        public static string PortChangeFailedMessage()
        {
            return "The port cannot be changed while connected.";
        }

        public static string LoginChangeFailedMessage()
        {
            return "The login cannot be changed while connected.";
        }

        public static string PasswordChangeFailedMessage()
        {
            return "The password cannot be changed while connected.";
        }

        public static string IPAddressChangeFailedMessage()
        {
            return "The IP address cannot be changed while connected.";
        }

        /// <summary>
        /// This message reverses the rule of its neighbours: the transfer type may change only
        /// while connected, whereas the other settings may change only while disconnected.
        /// </summary>
        public static string TransferTypeChangeFailedMessage()
        {
            return "The transfer type can be changed only while connected.";
        }

        /// <summary>
        /// The read message covers both a source file that cannot be read and one that cannot be
        /// sent.
        /// </summary>
        public static string ReadSourceFileFailedMessage()
        {
            return "The source file could not be read or sent.";
        }

        public static string SendDataFailedMessage()
        {
            return "Sending data to the FTP server failed.";
        }

        public static string CreateDataSocketFailedMessage()
        {
            return "The FTP data connection could not be opened.";
        }
    }
}
