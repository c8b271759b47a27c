using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Another connection to the device is in progress.
    /// </summary>
    public class YapDeviceOtherConnectionInProgressException : YapDeviceException
    {
        public YapDeviceOtherConnectionInProgressException() { }
        public YapDeviceOtherConnectionInProgressException(string message) : base(message) { }
    }
}
