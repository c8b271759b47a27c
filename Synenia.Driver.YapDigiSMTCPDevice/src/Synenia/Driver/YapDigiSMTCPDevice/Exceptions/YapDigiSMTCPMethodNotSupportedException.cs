using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device does not support the method.
    /// </summary>
    public class YapDigiSMTCPMethodNotSupportedException : YapDigiDeviceMethodNotSupportedException
    {
        public YapDigiSMTCPMethodNotSupportedException() { }
        public YapDigiSMTCPMethodNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSMTCPMethodNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPMethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
