using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device refuses to delete the record(s).
    /// </summary>
    public class YapDigiSMTCPDeleteErrorException : YapDigiDeviceDeleteErrorException
    {
        public YapDigiSMTCPDeleteErrorException() { }
        public YapDigiSMTCPDeleteErrorException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSMTCPDeleteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSMTCPDeleteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPDeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSMTCPDeleteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
