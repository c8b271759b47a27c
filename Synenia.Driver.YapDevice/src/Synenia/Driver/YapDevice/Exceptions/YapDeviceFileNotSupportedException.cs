/*
 * File type errors. Every overload with arguments records -1 as the record number, so the built
 * message never names a record.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device type does not handle this file type.
    /// </summary>
    public class YapDeviceFileNotSupportedException : YapDeviceException
    {
        public YapDeviceFileNotSupportedException() { }
        public YapDeviceFileNotSupportedException(string deviceName, string fileType) : this(null, deviceName, fileType, null) { }
        public YapDeviceFileNotSupportedException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, innerException) { }
        public YapDeviceFileNotSupportedException(string message, string deviceName, string fileType, Exception innerException)
            : base(message ?? Describe("File not supported.", deviceName, fileType, -1), deviceName, fileType, -1, innerException) { }
        /// <summary>
        /// A lone string binds here as the file type, so the device name is null and the message
        /// reads "File not supported. Device: , file: " followed by the type.
        /// </summary>
        public YapDeviceFileNotSupportedException(string fileType) : this(null, null, fileType, null) { }
    }
}
