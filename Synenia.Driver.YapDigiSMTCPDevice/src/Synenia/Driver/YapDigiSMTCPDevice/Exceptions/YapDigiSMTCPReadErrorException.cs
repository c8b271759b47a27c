using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device fails to read the record(s).
    /// </summary>
    public class YapDigiSMTCPReadErrorException : YapDigiDeviceReadErrorException
    {
        /// <summary>
        /// Each overload forwards unchanged to YapDigiDeviceReadErrorException, so handlers of that
        /// base catch this too. The record number is optional, so a failure can be reported for the
        /// whole file type or for one record.
        /// </summary>
        public YapDigiSMTCPReadErrorException() { }
        public YapDigiSMTCPReadErrorException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSMTCPReadErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSMTCPReadErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSMTCPReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
