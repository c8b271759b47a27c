using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if connection to the YapDigiSM500 Device fails.
    /// </summary>
    public class YapDigiSM500ConnectionFailedException : YapDigiSMTCPConnectionFailedException
    {
        /// <summary>
        /// Every constructor passes straight to the SMTCP base, so code that catches the base
        /// exception also catches this one.
        /// </summary>
        public YapDigiSM500ConnectionFailedException() { }
        public YapDigiSM500ConnectionFailedException(string deviceName) : base(deviceName) { }
        public YapDigiSM500ConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) { }
        public YapDigiSM500ConnectionFailedException(string message, string deviceName, Exception innerException) : base(message, deviceName, innerException) { }
    }
}
