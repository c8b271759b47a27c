using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if the YapDigiSM500 Device has no data for the request.
    /// </summary>
    public class YapDigiSM500NoDataException : YapDigiSMTCPNoDataException
    {
        /// <summary>
        /// Thrown when a single delete gets the 0xe2 reply. It derives from the SMTCP no-data
        /// exception, so catches for the base type still work.
        /// </summary>
        public YapDigiSM500NoDataException() { }
        public YapDigiSM500NoDataException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM500NoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM500NoDataException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM500NoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
