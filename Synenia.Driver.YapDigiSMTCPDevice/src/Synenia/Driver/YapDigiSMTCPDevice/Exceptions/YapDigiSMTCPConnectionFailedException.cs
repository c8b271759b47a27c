using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the connection to the SM-TCP device fails.
    /// </summary>
    public class YapDigiSMTCPConnectionFailedException : YapDigiDeviceConnectionFailedException
    {
        public YapDigiSMTCPConnectionFailedException() { }
        public YapDigiSMTCPConnectionFailedException(string deviceName) : base(deviceName) { }
        public YapDigiSMTCPConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) { }
        public YapDigiSMTCPConnectionFailedException(string message, string deviceName, Exception innerException) : base(message, deviceName, innerException) { }
    }
}
