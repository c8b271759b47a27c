/*
 * No-data errors with overloads for every mix of record number and inner exception. All but the
 * parameterless one end in the five-argument constructor.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device holds no data for the request.
    /// </summary>
    public class YapDeviceNoDataException : YapDeviceException
    {
        public YapDeviceNoDataException() { }
        public YapDeviceNoDataException(string deviceName, string fileType) : this(null, deviceName, fileType, -1, null) { }
        /// <summary>
        /// With a record number of 0 or more, the message gains ", record: n". Example: device "D",
        /// type "T" and record 0 give "No data. Device: D, file: T, record: 0".
        /// </summary>
        public YapDeviceNoDataException(string deviceName, string fileType, int recordNumber) : this(null, deviceName, fileType, recordNumber, null) { }
        public YapDeviceNoDataException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, -1, innerException) { }
        public YapDeviceNoDataException(string deviceName, string fileType, int recordNumber, Exception innerException) : this(null, deviceName, fileType, recordNumber, innerException) { }
        public YapDeviceNoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message ?? Describe("No data.", deviceName, fileType, recordNumber), deviceName, fileType, recordNumber, innerException) { }
    }
}
