using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device has no data for the request.
    /// </summary>
    public class YapDigiSMTCPNoDataException : YapDigiDeviceNoDataException
    {
        /// <summary>
        /// Overloads with a record number report one missing record, and those without it report
        /// the file type as a whole. All forward unchanged, so catching
        /// YapDigiDeviceNoDataException also catches this.
        /// </summary>
        public YapDigiSMTCPNoDataException() { }
        public YapDigiSMTCPNoDataException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSMTCPNoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSMTCPNoDataException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPNoDataException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSMTCPNoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
