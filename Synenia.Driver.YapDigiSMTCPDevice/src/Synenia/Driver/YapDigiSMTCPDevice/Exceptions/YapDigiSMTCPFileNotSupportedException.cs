using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device does not support the file type.
    /// </summary>
    public class YapDigiSMTCPFileNotSupportedException : YapDigiDeviceFileNotSupportedException
    {
        public YapDigiSMTCPFileNotSupportedException() { }
        public YapDigiSMTCPFileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSMTCPFileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPFileNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
