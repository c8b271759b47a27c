using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51001Device.Exceptions
{
    /// <summary>
    /// YapDigiSM51001 device exception - Represents errors that occur if the connection to the YapDigiSM51001 Device fails.
    /// </summary>
    public class YapDigiSM51001ConnectionFailedException : YapDigiSMTCPConnectionFailedException
    {
        public YapDigiSM51001ConnectionFailedException() { }
        public YapDigiSM51001ConnectionFailedException(string deviceName) : base(deviceName) { }
        public YapDigiSM51001ConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) { }
        public YapDigiSM51001ConnectionFailedException(string message, string deviceName, Exception innerException) : base(message, deviceName, innerException) { }
    }
}
