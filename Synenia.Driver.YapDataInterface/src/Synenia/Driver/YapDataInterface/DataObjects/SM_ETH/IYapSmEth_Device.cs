/*
 * SM_ETH device record with integer ID and MovieID, name and firmware strings, and the same TCP
 * and FTP fields as IYapLanvovo_Device and IYapNETDevice. All port values are kept as strings.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public interface IYapSmEth_Device
    {
        string Adres { get; set; }
        int ID { get; set; }
        int MovieID { get; set; }
        string Nazwa { get; set; }
        string Firmware { get; set; }

        bool DeleteBlankLine { get; set; }

        string TCPPort { get; set; }
        string FTPCommandPort { get; set; }
        string FTPDataPortMIN { get; set; }
        string FTPDataPortMAX { get; set; }
        /// <summary>
        /// Auto-mode flag shown beside an explicit address and a lookup URL; the contract does not
        /// say which of them wins.
        /// </summary>
        bool FtpActiveModeIPAddressAutoMode { get; set; } 
        string FtpActiveModeIPAddress { get; set; } 
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }
    }
}
