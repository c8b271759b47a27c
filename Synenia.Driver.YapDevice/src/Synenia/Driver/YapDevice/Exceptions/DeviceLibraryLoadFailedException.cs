using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The library of the device type could not be loaded.
    /// </summary>
    public class DeviceLibraryLoadFailedException : YapDeviceException
    {
        public DeviceLibraryLoadFailedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
