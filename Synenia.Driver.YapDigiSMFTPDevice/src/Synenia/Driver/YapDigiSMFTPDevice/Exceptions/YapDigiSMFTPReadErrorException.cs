/*
 * Signals a read failure from the SMFTP device and derives from the shared device read-error
 * exception, so callers catching that base type also catch this one. It adds no state: each
 * constructor forwards its device name, file type, optional record number, message and inner
 * exception unchanged to the matching base constructor.
 */
using Synenia.Driver.YapDigiDevice.Exceptions;
using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions
{
    public class YapDigiSMFTPReadErrorException : YapDigiDeviceReadErrorException
    {
        public YapDigiSMFTPReadErrorException()
        {
        }

        public YapDigiSMFTPReadErrorException(string deviceName, string fileType) : base(deviceName, fileType)
        {
        }

        public YapDigiSMFTPReadErrorException(
            string deviceName,
            string fileType,
            int recordNumber)
            : base(deviceName, fileType, recordNumber)
        {
        }

        public YapDigiSMFTPReadErrorException(
            string deviceName,
            string fileType,
            Exception innerException)
            : base(deviceName, fileType, innerException)
        {
        }

        public YapDigiSMFTPReadErrorException(
            string deviceName,
            string fileType,
            int recordNumber,
            Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException)
        {
        }

        /// <summary>
        /// This is the only overload that takes an explicit message. The others leave the message
        /// to the base constructors.
        /// </summary>
        public YapDigiSMFTPReadErrorException(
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
