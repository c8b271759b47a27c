/*
 * Gives the 51002 driver its own out-of-memory exception type derived from the shared TCP-device
 * one. Each constructor passes its arguments to the base constructor of the same shape and adds no
 * state, so code that catches the base type also catches this one.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    public class YapDigiSM51002OutOfMemoryException : YapDigiSMTCPOutOfMemoryException
    {
        /// <summary>
        /// Relies on the base class's parameterless constructor, so no device name, file type or
        /// record number is set here.
        /// </summary>
        public YapDigiSM51002OutOfMemoryException() { }

        public YapDigiSM51002OutOfMemoryException(string deviceName, string fileType, int recordNumber)
            : base(deviceName, fileType, recordNumber) { }

        public YapDigiSM51002OutOfMemoryException(string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException) { }

        public YapDigiSM51002OutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException) { }

        public YapDigiSM51002OutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException) { }

    }  //YapDigiSM51002OutOfMemoryException

}
