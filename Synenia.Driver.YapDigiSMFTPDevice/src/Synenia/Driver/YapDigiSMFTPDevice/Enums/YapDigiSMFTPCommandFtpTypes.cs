namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPのFTPコマンド
    /// </summary>
    public enum YapDigiSMFTPCommandFtpTypes
    {
        /// <summary>
        /// Same order as the virtual device's command enum, which is cast from this one by value.
        /// </summary>
        Unknown = 0,
        SendDataToDevice = 1,
        GetDataFromDevice = 2,
        DeleteDataFromDevice = 3,
        Send = SendDataToDevice,
        Receive = GetDataFromDevice,
        DeleteAll = DeleteDataFromDevice,
    }
}
