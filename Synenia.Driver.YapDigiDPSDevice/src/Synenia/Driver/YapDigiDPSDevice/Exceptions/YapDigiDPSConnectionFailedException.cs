/*
 * Adds no state or logic; both constructors pass their arguments unchanged to the shared device
 * connection exception, so catching that base also catches this one.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice.Exceptions
{
    /// <summary>
    /// Raised when the connection to the DPS scale fails.
    /// </summary>
    public class YapDigiDPSConnectionFailedException : YapDigiDeviceConnectionFailedException
    {
        /// <summary>
        /// NoInlining keeps each constructor as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSConnectionFailedException(string deviceName) : base(deviceName) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) { }
    }
}
