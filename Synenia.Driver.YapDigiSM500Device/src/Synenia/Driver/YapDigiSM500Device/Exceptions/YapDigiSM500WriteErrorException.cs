/*
 * Marks a failed record write on the SM500 device; it adds no state or logic and only forwards to
 * YapDigiSMTCPWriteErrorException, so handlers catching that SMTCP type also catch it.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if the YapDigiSM500 Device fails to write the record(s).
    /// </summary>
    public class YapDigiSM500WriteErrorException : YapDigiSMTCPWriteErrorException
    {
        /// <summary>
        /// Each constructor passes its arguments unchanged to the base constructor with the same
        /// parameters.
        /// </summary>
        public YapDigiSM500WriteErrorException() { }
        public YapDigiSM500WriteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM500WriteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM500WriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        /// <summary>
        /// Only this overload takes a caller-supplied message; the others leave the text to the
        /// base.
        /// </summary>
        public YapDigiSM500WriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
