/*
 * Gives read failures on the 51002 device a type of their own, derived from the shared TCP-device
 * read error, so a catch on the base type also catches them. Every constructor only forwards its
 * arguments to the matching base constructor.
 */
using System;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    public class YapDigiSM51002ReadErrorException : YapDigiSMTCPReadErrorException
    {
        public YapDigiSM51002ReadErrorException() { }

        /// <summary>
        /// Unlike the out-of-memory and write-error types, this one also has a form that takes no
        /// record number, only the device name and file type.
        /// </summary>
        public YapDigiSM51002ReadErrorException(string deviceName, string fileType)
            : base(deviceName, fileType) { }

        public YapDigiSM51002ReadErrorException(string deviceName, string fileType, int recordNumber)
            : base(deviceName, fileType, recordNumber) { }

        public YapDigiSM51002ReadErrorException(string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException) { }

        public YapDigiSM51002ReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException) { }

        public YapDigiSM51002ReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException) { }

    }  //YapDigiSM51002ReadErrorException

}
