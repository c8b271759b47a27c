using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device has not enough memory left to save the record(s).
    /// </summary>
    public class YapDigiSMTCPOutOfMemoryException : YapDigiDeviceOutOfMemoryException
    {
        public YapDigiSMTCPOutOfMemoryException() { }
        public YapDigiSMTCPOutOfMemoryException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSMTCPOutOfMemoryException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPOutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSMTCPOutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
