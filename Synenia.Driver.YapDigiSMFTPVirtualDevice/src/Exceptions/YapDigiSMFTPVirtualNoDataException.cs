using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPVirtualDevice.Exceptions
{
    /// <summary>
    /// Exception that is thrown when no data was read/written by a Virtual Device.
    /// </summary>
    public class YapDigiSMFTPVirtualNoDataException : YapDigiDeviceNoDataException
    {
        /// <summary>
        /// Creates YapDigiSMFTPVirtualNoDataException exception using the default message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualNoDataException()
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualNoDataException exception using the default message.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualNoDataException(string deviceName, string fileType)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualNoDataException exception using the default message.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception was thrown from</param>
        /// <param name="recordNumber">The indexed record number of an array file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualNoDataException(string deviceName, string fileType, int recordNumber)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualNoDataException exception using the default message and specified inner exception.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualNoDataException(string deviceName, string fileType, Exception innerException)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualNoDataException exception using the specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="recordNumber">The indexed record number of an array file</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualNoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
        {
        }
    }
}
