/*
 * Declares the SM-TCP variant of the shared device write-error exception. Each constructor passes
 * its arguments unchanged to the matching base constructor, so the message and the stored device,
 * file type and record come from the base type.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMTCPDevice.Exceptions
{
    /// <summary>
    /// YapDigiSMTCP device exception - Represents errors that occur if the SM-TCP device fails to write the record(s).
    /// </summary>
    public class YapDigiSMTCPWriteErrorException : YapDigiDeviceWriteErrorException
    {
        public YapDigiSMTCPWriteErrorException() { }
        public YapDigiSMTCPWriteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSMTCPWriteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSMTCPWriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        /// <summary>
        /// This is the only constructor that takes an explicit message; the others leave the
        /// message text to the base type.
        /// </summary>
        public YapDigiSMTCPWriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
