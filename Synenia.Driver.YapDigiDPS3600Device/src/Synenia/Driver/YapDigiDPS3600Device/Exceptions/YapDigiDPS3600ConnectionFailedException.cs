/*
 * Adds no state or logic; both constructors pass their arguments unchanged to the shared device
 * connection exception, so catching that base also catches this one.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS3600Device.Exceptions
{
    /// <summary>
    /// Raised when the connection to the DPS3600 scale fails.
    /// </summary>
    public class YapDigiDPS3600ConnectionFailedException : YapDigiDeviceConnectionFailedException
    {
        /// <summary>
        /// NoInlining keeps each constructor as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600ConnectionFailedException(string deviceName) : base(deviceName) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600ConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) { }
    }
}
