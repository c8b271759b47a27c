namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    using System;

    using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

    /// <summary>
    /// Indicates that the specified file type is not supported by the YAP
    /// DIGI SMTCP device.
    /// </summary>
    public class YapDigiSM51002FileNotSupportedException :
        YapDigiSMTCPFileNotSupportedException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002FileNotSupportedException class.
        /// </summary>
        public YapDigiSM51002FileNotSupportedException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002FileNotSupportedException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">Type of the file.</param>
        public YapDigiSM51002FileNotSupportedException(
            string deviceName, string fileType)
            : base(deviceName, fileType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002FileNotSupportedException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002FileNotSupportedException(
            string deviceName, string fileType, Exception innerException)
            : base(deviceName, fileType, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002FileNotSupportedException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002FileNotSupportedException(
            string message, string deviceName, string fileType, Exception innerException)
            : base(message, deviceName, fileType, innerException)
        {
        }

        #endregion
    }
}
