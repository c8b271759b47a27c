using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPVirtualDevice.Exceptions
{
    /// <summary>
    /// Exception that is thrown when a write error has occured while interacting with a Virtual Device.
    /// </summary>
    public class YapDigiSMFTPVirtualWriteErrorException : YapDigiDeviceWriteErrorException
    {
        /// <summary>
        /// Creates YapDigiSMFTPVirtualWriteErrorException exception using the default message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualWriteErrorException()
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualWriteErrorException exception using the default message.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="recordNumber">The indexed record number of an array file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualWriteErrorException(string deviceName, string fileType, int recordNumber)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualWriteErrorException exception using the default message and specified inner exception.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception was thrown from</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualWriteErrorException(string deviceName, string fileType, Exception innerException)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualWriteErrorException exception using the default message and specified inner exception.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception was thrown from</param>
        /// <param name="recordNumber">The indexed record number of an array file</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualWriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualWriteErrorException exception using the specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="recordNumber">The indexed record number of an array file</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualWriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
        {
        }
    }
}
