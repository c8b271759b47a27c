/*
 * Names the virtual device's FTP commands; Unknown, the first member, has underlying value zero.
 */
namespace Synenia.Driver.YapDigiSMFTPVirtualDevice.Enums
{
    /// <summary>
    ///     Virtual FTP command
    /// </summary>
    public enum YapDigiSMFTPVirtualCommandFTPTypes
    {
        Unknown,
        SendDataToDevice,
        GetDataFromDevice,
        DeleteDataFromDevice,
    }
}
