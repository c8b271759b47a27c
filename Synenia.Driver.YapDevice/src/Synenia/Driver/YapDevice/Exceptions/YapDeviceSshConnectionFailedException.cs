using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The SSH connection to the device failed.
    /// </summary>
    public class YapDeviceSshConnectionFailedException : YapDeviceException
    {
        public YapDeviceSshConnectionFailedException() { }
        public YapDeviceSshConnectionFailedException(string message) : base(message) { }
    }
}
