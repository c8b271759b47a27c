using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Security;

namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// Base of the device drivers: adds the maker, the name of the mutex that serialises access
    /// to one device, the checksum kind and the FTP active-mode address lookup.
    /// </summary>
    public abstract class YapAbstractDevice : BaseDevice
    {
        public YapDeviceManufacturers DeviceManufacturer { get; set; }

        /// <summary>
        /// Empty until the first wait builds it from address and ports.
        /// </summary>
        protected string MutexName { get; set; } = string.Empty;

        protected YapCheckSumVerifier CheckSumVerifier { get; set; }

        /// <summary>
        /// When set, the FTP client asks FtpActiveModeGetExternalIPAddressUrl for the address it
        /// announces in active mode.
        /// </summary>
        public bool FtpActiveModeIPAddressAutoMode { get; set; }

        public string FtpActiveModeGetExternalIPAddressUrl { get; set; }
    }
}
