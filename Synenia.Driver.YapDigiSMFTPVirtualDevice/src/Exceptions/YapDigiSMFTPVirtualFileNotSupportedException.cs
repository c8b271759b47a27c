using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPVirtualDevice.Exceptions
{
    /// <summary>
    /// Exception that is thrown when an attempt to interact with a file type that is not supported by the Virtual Device is made.
    /// </summary>
    public class YapDigiSMFTPVirtualFileNotSupportedException : YapDigiDeviceFileNotSupportedException
    {
        /// <summary>
        /// Creates YapDigiSMFTPVirtualFileNotSupportedException exception using the default message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualFileNotSupportedException()
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualFileNotSupportedException exception using the default message.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualFileNotSupportedException(string deviceName, string fileType)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualFileNotSupportedException exception using the default message and specified inner exception.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualFileNotSupportedException(string deviceName, string fileType, Exception innerException)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualFileNotSupportedException exception using the specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="fileType">The type of file causing the exception to be thrown</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualFileNotSupportedException(string message, string deviceName, string fileType, Exception innerException)
        {
        }
    }
}
