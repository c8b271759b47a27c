namespace Synenia.Driver.YapDigiSM51002Device.Exceptions
{
    using System;

    using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

    /// <summary>
    /// Indicates that the YAP DIGI SMTCP connection has failed.
    /// </summary>
    public class YapDigiSM51002ConnectionFailedException :
        YapDigiSMTCPConnectionFailedException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002ConnectionFailedException class.
        /// </summary>
        public YapDigiSM51002ConnectionFailedException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002ConnectionFailedException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        public YapDigiSM51002ConnectionFailedException(string deviceName)
            : base(deviceName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002ConnectionFailedException class.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002ConnectionFailedException(
            string deviceName, Exception innerException)
            : base(deviceName, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// YapDigiSM51002ConnectionFailedException class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="innerException">The inner exception.</param>
        public YapDigiSM51002ConnectionFailedException(
            string message, string deviceName, Exception innerException)
            : base(message, deviceName, innerException)
        {
        }

        #endregion
    }
}
