/*
 * Gives the SM51001 driver its own exception type for a request the device answered without data,
 * so callers can catch this model's no-data case apart from others. Each constructor forwards its
 * arguments unchanged to the matching base constructor. The device class raises it with device
 * name, file type and record number when a reply starts with 0xE2 or is a single zero byte.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51001Device.Exceptions
{
    /// <summary>
    /// YapDigiSM51001 device exception - Represents errors that occur if the YapDigiSM51001 Device has no data for the request.
    /// </summary>
    public class YapDigiSM51001NoDataException : YapDigiSMTCPNoDataException
    {
        public YapDigiSM51001NoDataException() { }
        public YapDigiSM51001NoDataException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM51001NoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM51001NoDataException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM51001NoDataException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSM51001NoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
