using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// No device class exists for the device type.
    /// </summary>
    public class DeviceNotSupportedException : YapDeviceException
    {
        public DeviceNotSupportedException(string message) : base(message) { }
    }
}
