/*
 * Gives the SM51001 driver its own exception type for a device that reports it failed to read
 * records. Each constructor passes its arguments unchanged to the matching base constructor. The
 * device class raises it when a reply starts with 0xE0: with a record number after a single-record
 * read, and with only device name and file type during a read of all records.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51001Device.Exceptions
{
    /// <summary>
    /// YapDigiSM51001 device exception - Represents errors that occur if the YapDigiSM51001 Device fails to read the record(s).
    /// </summary>
    public class YapDigiSM51001ReadErrorException : YapDigiSMTCPReadErrorException
    {
        public YapDigiSM51001ReadErrorException() { }
        public YapDigiSM51001ReadErrorException(string deviceName, string fileType) : base(deviceName, fileType) { }
        public YapDigiSM51001ReadErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM51001ReadErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM51001ReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        public YapDigiSM51001ReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
