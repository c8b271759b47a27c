/*
 * Holds the settings of one network-connected device as plain properties behind the IYapNETDevice
 * contract. The constructor starts the strings it assigns as empty, the flags as false and DPI as
 * zero. The three timeouts are kept in private fields scaled by 1000 and divided back on read, so
 * callers see and set them unscaled.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Devices
{
    /// <summary>
    /// デバイス情報
    /// .NET
    /// </summary>
    internal class NetworkDevice : IYapNETDevice
    {
        /// <summary>
        /// Each timeout field holds the public value times 1000, so a value set through its
        /// property stays a multiple of 1000 and the integer division in the getter loses nothing.
        /// </summary>
        private int readTimeout;
        private int writeTimeout;
        private int connectionTimeout;

        /// <summary>
        /// GUID, Manufacturer and Name are not assigned here, so they stay null until a caller sets
        /// them.
        /// </summary>
        public NetworkDevice()
        {
            DPI = 0;
            DeviceID = string.Empty;
            Firmware = string.Empty;
            Interface = string.Empty;
            IP = string.Empty;
            Model = string.Empty;
            TCPPort = string.Empty;
            DeleteBlankLine = false;
            FTPCommandPort = string.Empty;
            FTPDataPortMIN = string.Empty;
            FTPDataPortMAX = string.Empty;
            FtpActiveModeGetExternalIPAddressUrl = string.Empty;
            FtpActiveModeIPAddress = string.Empty;
            FtpActiveModeIPAddressAutoMode = false;
            // 60000000 here reads back as 60000 through ReadTimeout, and the same holds for the
            // write and connection defaults below.
            readTimeout = 60000000;
            writeTimeout = 60000000;
            connectionTimeout = 60000000;
        }

        public bool DeleteBlankLine { get; set; }

        public int DPI { get; set; }

        public string Firmware { get; set; }

        public string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        public string FtpActiveModeIPAddress { get; set; }

        public bool FtpActiveModeIPAddressAutoMode { get; set; }

        public string FTPCommandPort { get; set; }

        public string FTPDataPortMAX { get; set; }

        public string FTPDataPortMIN { get; set; }

        public string GUID { get; set; }

        public string Interface { get; set; }

        public string IP { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string Name { get; set; }

        public string TCPPort { get; set; }

        public string DeviceID { get; set; }

        public int ReadTimeout
        {
            get { return readTimeout / 1000; }
            // Setting 30 stores 30000 and reading gives 30 again; the scaled product must fit in
            // an int, so only values up to 2147483 round-trip.
            set { readTimeout = value * 1000; }
        }

        public int WriteTimeout
        {
            get { return writeTimeout / 1000; }
            set { writeTimeout = value * 1000; }
        }

        public int ConnectionTimeout
        {
            get { return connectionTimeout / 1000; }
            set { connectionTimeout = value * 1000; }
        }
    }
}
