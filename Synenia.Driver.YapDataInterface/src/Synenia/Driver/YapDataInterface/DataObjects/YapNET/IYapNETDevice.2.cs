/*
 * YapNET device record with identity strings, TCP and FTP connection fields, printing DPI, and
 * read, write and connection timeouts. Port values are strings, while DPI and the timeouts are
 * ints.
 */
using System;

using Synenia.Driver.YapDataInterface.Enums;


namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETDevice
    {
        String Firmware { get; set; }
        /// <summary>
        /// Interface is a plain string here, whereas IYapLanvovo_Device and IYapPelroRo_Device use
        /// the YapDeviceInterfaceType enum, so values must be mapped between the two.
        /// </summary>
        string Interface { get; set; }
        String IP { get; set; }
        String Manufacturer { get; set; }
        String Model { get; set; }
        String GUID { get; set; }
        String Name { get; set; }
        bool DeleteBlankLine { get; set; }

        String TCPPort { get; set; }
        String FTPCommandPort { get; set; }
        string FTPDataPortMIN { get; set; }
        string FTPDataPortMAX { get; set; }
        bool FtpActiveModeIPAddressAutoMode { get; set; } 
        string FtpActiveModeIPAddress { get; set; } 
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        int DPI { get; set; }
        string DeviceID { get; set; }
        /// <summary>
        /// The timeouts are plain ints and the interface gives them no unit or range.
        /// </summary>
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        int ConnectionTimeout { get; set; }
    }
}
