/*
 * Gives the YapDigiSM500 device its own exception type for failed deletes, derived from
 * YapDigiSMTCPDeleteErrorException, so callers can catch SM500 failures apart from other devices.
 * Each constructor passes its arguments unchanged to the base constructor with the same
 * parameters.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM500Device.Exceptions
{
    /// <summary>
    /// YapDigiSM500 device exception - Represents errors that occur if the YapDigiSM500 Device could not delete the record(s).
    /// </summary>
    public class YapDigiSM500DeleteErrorException : YapDigiSMTCPDeleteErrorException
    {
        /// <summary>
        /// With no arguments, this relies on the base class's parameterless constructor for every
        /// value.
        /// </summary>
        public YapDigiSM500DeleteErrorException() { }
        public YapDigiSM500DeleteErrorException(string deviceName, string fileType) : base(deviceName, fileType) { }
        /// <summary>
        /// Use this overload when a single record number is known.
        /// </summary>
        public YapDigiSM500DeleteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
        public YapDigiSM500DeleteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
        public YapDigiSM500DeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
        /// <summary>
        /// This is the only overload that hands the base a message supplied by the caller.
        /// </summary>
        public YapDigiSM500DeleteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
