using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if the YapDigiSM500 Device has not enough memory left to save the record(s).
    /// </summary>
    /// <remarks>
    /// One or more records are too large for saving on the device.
    /// </remarks>
    public class YapDigiSM500OutOfMemoryException : YapDigiSMTCPOutOfMemoryException
    {
        /// <summary>
        /// Raised on the 0xe3 write reply. There is no overload that takes only a device name and
        /// file type, so callers must give either a record number or an inner exception.
        /// </summary>
        public YapDigiSM500OutOfMemoryException() { }
        public YapDigiSM500OutOfMemoryException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM500OutOfMemoryException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM500OutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSM500OutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
