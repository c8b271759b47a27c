/*
 * Connection errors carry the device name but never a file type. Constructors that take arguments
 * set the record number to -1.
 */
using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// No connection could be made to the device, or it broke.
    /// </summary>
    public class YapDeviceConnectionFailedException : YapDeviceException
    {
        public YapDeviceConnectionFailedException() : base("Connection to device failed.") { }
        /// <summary>
        /// A single string is taken as the device name, not as the message. The message becomes the
        /// fixed text followed by that name.
        /// </summary>
        public YapDeviceConnectionFailedException(string deviceName) : this(null, deviceName, null) { }
        public YapDeviceConnectionFailedException(string deviceName, Exception innerException) : this(null, deviceName, innerException) { }
        public YapDeviceConnectionFailedException(string message, string deviceName, Exception innerException)
            : base(message ?? "Connection to device failed: " + deviceName, deviceName, null, -1, innerException) { }
    }
}
