/*
 * Ways a device is reached, TCP, FTP or serial port; Unknown is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapDeviceInterfaceType { Unknown, TCP, FTP, SerialPort }
}
