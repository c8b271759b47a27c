/*
 * Memory errors of the device. There is no overload taking only device and file type, so a caller
 * with neither a record number nor an inner exception must use the five-argument form with -1.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device has no room for the record written.
    /// </summary>
    public class YapDeviceOutOfMemoryException : YapDeviceException
    {
        public YapDeviceOutOfMemoryException() { }
        /// <summary>
        /// Example: device "D", type "T" and record 12 give "Device out of memory. Device: D, file:
        /// T, record: 12".
        /// </summary>
        public YapDeviceOutOfMemoryException(string deviceName, string fileType, int recordNumber) : this(null, deviceName, fileType, recordNumber, null) { }
        public YapDeviceOutOfMemoryException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, -1, innerException) { }
        public YapDeviceOutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) : this(null, deviceName, fileType, recordNumber, innerException) { }
        public YapDeviceOutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message ?? Describe("Device out of memory.", deviceName, fileType, recordNumber), deviceName, fileType, recordNumber, innerException) { }
    }
}
