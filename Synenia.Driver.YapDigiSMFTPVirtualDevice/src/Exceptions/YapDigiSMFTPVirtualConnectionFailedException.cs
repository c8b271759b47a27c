using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPVirtualDevice.Exceptions
{
    /// <summary>
    /// Exception that is thrown when a connection could not be made to a Virtual Device.
    /// </summary>
    public class YapDigiSMFTPVirtualConnectionFailedException : YapDigiDeviceConnectionFailedException
    {
        /// <summary>
        /// Creates YapDigiSMFTPVirtualConnectionFailedException exception using the default message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualConnectionFailedException()
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualConnectionFailedException exception using the default message.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualConnectionFailedException(string deviceName)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualConnectionFailedException exception using the default message and specified inner exception.
        /// </summary>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualConnectionFailedException(string deviceName, Exception innerException)
        {
        }

        /// <summary>
        /// Creates YapDigiSMFTPVirtualConnectionFailedException exception using the specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="deviceName">The name of the device the exception was thrown from</param>
        /// <param name="innerException">Exception raised by the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSMFTPVirtualConnectionFailedException(string message, string deviceName, Exception innerException)
        {
        }
    }
}
