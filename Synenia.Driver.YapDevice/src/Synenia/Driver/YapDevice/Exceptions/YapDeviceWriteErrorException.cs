/*
 * Write errors. Like the out-of-memory error, this type has no overload taking just the device and
 * file type, and Describe replaces a null message.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Writing to the device failed.
    /// </summary>
    public class YapDeviceWriteErrorException : YapDeviceException
    {
        public YapDeviceWriteErrorException() { }
        public YapDeviceWriteErrorException(string deviceName, string fileType, int recordNumber) : this(null, deviceName, fileType, recordNumber, null) { }
        /// <summary>
        /// With no record number given, -1 is stored, so the built message stops after the file
        /// type.
        /// </summary>
        public YapDeviceWriteErrorException(string deviceName, string fileType, Exception innerException) : this(null, deviceName, fileType, -1, innerException) { }
        public YapDeviceWriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : this(null, deviceName, fileType, recordNumber, innerException) { }
        public YapDeviceWriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message ?? Describe("Write error.", deviceName, fileType, recordNumber), deviceName, fileType, recordNumber, innerException) { }
    }
}
