/*
 * Gives write failures on the 51002 device a type of their own, derived from the shared TCP-device
 * write error. Its constructors mirror the base overloads, pass every argument through unchanged
 * and hold no state.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    public class YapDigiSM51002WriteErrorException : YapDigiSMTCPWriteErrorException
    {
        public YapDigiSM51002WriteErrorException() { }

        public YapDigiSM51002WriteErrorException(string deviceName, string fileType, int recordNumber)
            : base(deviceName, fileType, recordNumber) { }

        public YapDigiSM51002WriteErrorException(string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException) { }

        public YapDigiSM51002WriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException) { }

        /// <summary>
        /// The message argument comes first here and goes to the base constructor together with the
        /// device name, file type, record number and inner exception.
        /// </summary>
        public YapDigiSM51002WriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException) { }

    }  //YapDigiSM51002WriteErrorException

}
