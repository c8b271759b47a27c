/*
 * Signals a write failure to the SMFTP device and derives from the shared device write-error
 * exception, so handlers for that base type catch it too. It holds no state of its own. Its
 * constructors pass their arguments unchanged to the base constructors with the same parameters.
 */
using Synenia.Driver.YapDigiDevice.Exceptions;
using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions
{
    public class YapDigiSMFTPWriteErrorException : YapDigiDeviceWriteErrorException
    {
        public YapDigiSMFTPWriteErrorException()
        {
        }

        public YapDigiSMFTPWriteErrorException(
            string deviceName,
            string fileType,
            int recordNumber)
            : base(deviceName, fileType, recordNumber)
        {
        }

        public YapDigiSMFTPWriteErrorException(
            string deviceName,
            string fileType,
            Exception innerException)
            : base(deviceName, fileType, innerException)
        {
        }

        public YapDigiSMFTPWriteErrorException(
            string deviceName,
            string fileType,
            int recordNumber,
            Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException)
        {
        }

        /// <summary>
        /// This is the only overload that takes an explicit message. The others leave the message
        /// to the base class.
        /// </summary>
        public YapDigiSMFTPWriteErrorException(
            string message,
            string deviceName,
            string fileType,
            int recordNumber,
            Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException)
        {
        }
    }
}
