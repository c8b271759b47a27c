namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    using System;

    using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

    /// <summary>
    /// Indicates that the deleting process of a specific YAP DIGI SMTCP file
    /// type was unsuccessful.
    /// </summary>
    public class YapDigiSM51002DeleteErrorException :
        YapDigiSMTCPDeleteErrorException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        public YapDigiSM51002DeleteErrorException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">The file type.</param>
        public YapDigiSM51002DeleteErrorException(
            string deviceName, string fileType)
            : base(deviceName, fileType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">The file type.</param>
        /// <param name="recordNumber">The record number.</param>
        public YapDigiSM51002DeleteErrorException(
            string deviceName, string fileType, int recordNumber)
            : base(deviceName, fileType, recordNumber)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">The file type.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002DeleteErrorException(
            string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">The file type.</param>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002DeleteErrorException(
            string deviceName, string fileType, int recordNumber,
            Exception innerException)
            : base(deviceName, fileType, recordNumber, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002DeleteErrorException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">The file type.</param>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002DeleteErrorException(
            string message, string deviceName, string fileType, int recordNumber,
            Exception innerException)
            : base(message, deviceName, fileType, recordNumber, innerException)
        {
        }

        #endregion
    }
}
