/*
 * Raised for an operation the device type lacks. When no message is given, Describe builds one
 * with no record, so it names only the device and the file type.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device type does not offer this operation.
    /// </summary>
    public class YapDeviceMethodNotSupportedException : YapDeviceException
    {
        public YapDeviceMethodNotSupportedException() { }
        /// <summary>
        /// Passing device "D" and type "T" yields the message "Method not supported. Device: D,
        /// file: T".
        /// </summary>
        public YapDeviceMethodNotSupportedException(string deviceName, string fileType) : this(null, deviceName, fileType, null) { }
        public YapDeviceMethodNotSupportedException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, innerException) { }
        public YapDeviceMethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException)
            : base(message ?? Describe("Method not supported.", deviceName, fileType, -1), deviceName, fileType, -1, innerException) { }
    }
}
