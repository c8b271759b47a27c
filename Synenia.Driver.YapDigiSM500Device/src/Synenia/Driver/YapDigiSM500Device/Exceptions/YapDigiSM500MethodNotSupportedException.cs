/*
 * Marks a command that the YapDigiSM500 device does not support, derived from
 * YapDigiSMTCPMethodNotSupportedException. Each constructor forwards its arguments to the base
 * constructor with the same parameters.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Thrown if the YapDigiSM500 Device doesn't supports the requested command/method.
    /// </summary>
    public class YapDigiSM500MethodNotSupportedException : YapDigiSMTCPMethodNotSupportedException
    {
        public YapDigiSM500MethodNotSupportedException() { }
        public YapDigiSM500MethodNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM500MethodNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        /// <summary>
        /// This is the only overload that passes a message supplied by the caller.
        /// </summary>
        public YapDigiSM500MethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
