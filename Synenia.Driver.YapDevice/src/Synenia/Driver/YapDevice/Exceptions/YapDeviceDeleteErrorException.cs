/*
 * Delete errors whose overloads with arguments all pass through the five-argument constructor.
 * That constructor keeps a given message or, when the message is null, builds one with Describe.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Deleting on the device failed.
    /// </summary>
    public class YapDeviceDeleteErrorException : YapDeviceException
    {
        public YapDeviceDeleteErrorException() { }
        public YapDeviceDeleteErrorException(string deviceName, string fileType) : this(null, deviceName, fileType, -1, null) { }
        /// <summary>
        /// Example: device "S1", file "F" and record 7 give "Delete error. Device: S1, file: F,
        /// record: 7". The overloads without a record number pass -1, which drops the record part.
        /// </summary>
        public YapDeviceDeleteErrorException(string deviceName, string fileType, int recordNumber) : this(null, deviceName, fileType, recordNumber, null) { }
        public YapDeviceDeleteErrorException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, -1, innerException) { }
        public YapDeviceDeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : this(null, deviceName, fileType, recordNumber, innerException) { }
        public YapDeviceDeleteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message ?? Describe("Delete error.", deviceName, fileType, recordNumber), deviceName, fileType, recordNumber, innerException) { }
    }
}
