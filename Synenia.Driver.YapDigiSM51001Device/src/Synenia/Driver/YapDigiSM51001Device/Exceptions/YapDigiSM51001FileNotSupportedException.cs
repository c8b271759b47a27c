using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51001Device.Exceptions
{
    /// <summary>
    /// YapDigiSM51001 device exception - Represents errors that occur if the YapDigiSM51001 Device does not support the file type.
    /// </summary>
    public class YapDigiSM51001FileNotSupportedException : YapDigiSMTCPFileNotSupportedException
    {
        public YapDigiSM51001FileNotSupportedException() { }
        public YapDigiSM51001FileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM51001FileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM51001FileNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
