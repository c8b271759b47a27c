using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    /// <summary>
    /// The scale has no record with the asked number (reply 226, or a single zero byte). Handlers
    /// that catch the TCP no-data base type also catch this.
    /// </summary>
    public class YapDigiSM51002NoDataException : YapDigiSMTCPNoDataException
    {
        public YapDigiSM51002NoDataException() { }

        public YapDigiSM51002NoDataException(string deviceName, string fileType)
            : base(deviceName, fileType) { }

        public YapDigiSM51002NoDataException(string deviceName, string fileType, int recordNumber)
            : base(deviceName, fileType, recordNumber) { }

        public YapDigiSM51002NoDataException(string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException) { }

        public YapDigiSM51002NoDataException(string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException) { }

        public YapDigiSM51002NoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
