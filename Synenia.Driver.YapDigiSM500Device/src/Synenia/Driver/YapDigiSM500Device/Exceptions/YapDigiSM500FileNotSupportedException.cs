using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if a file type isn't supported by YapDigiSM500 Device.
    /// </summary>
    public class YapDigiSM500FileNotSupportedException : YapDigiSMTCPFileNotSupportedException
    {
        /// <summary>
        /// It derives from the SMTCP "not supported" exception, so a catch for the base type also
        /// catches this one. fileType holds either a class name or an enum name, depending on the
        /// caller.
        /// </summary>
        public YapDigiSM500FileNotSupportedException() { }
        public YapDigiSM500FileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM500FileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM500FileNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
