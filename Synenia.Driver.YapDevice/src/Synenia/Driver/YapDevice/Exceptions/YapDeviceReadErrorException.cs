/*
 * Read errors. Each overload with arguments forwards to the five-argument constructor, filling in
 * -1 where no record is given and null where no inner exception is.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Reading from the device failed.
    /// </summary>
    public class YapDeviceReadErrorException : YapDeviceException
    {
        public YapDeviceReadErrorException() { }
        public YapDeviceReadErrorException(string deviceName, string fileType) : this(null, deviceName, fileType, -1, null) { }
        /// <summary>
        /// The record number is kept in RecordNumber and, when it is 0 or more, added to the built
        /// message; for example, record 5 ends the message with ", record: 5".
        /// </summary>
        public YapDeviceReadErrorException(string deviceName, string fileType, int recordNumber) : this(null, deviceName, fileType, recordNumber, null) { }
        public YapDeviceReadErrorException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, -1, innerException) { }
        public YapDeviceReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : this(null, deviceName, fileType, recordNumber, innerException) { }
        public YapDeviceReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message ?? Describe("Read error.", deviceName, fileType, recordNumber), deviceName, fileType, recordNumber, innerException) { }
    }
}
