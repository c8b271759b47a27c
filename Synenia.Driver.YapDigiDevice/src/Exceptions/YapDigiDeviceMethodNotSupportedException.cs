/*
 * Gives the digi device its own not-supported error as a subclass of the YapDevice one, so a
 * handler catching the base type also catches this. Each constructor adds no state and passes its
 * arguments unchanged to the base constructor with the same parameter list.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
    public class YapDigiDeviceMethodNotSupportedException : YapDeviceMethodNotSupportedException
    {
        /// <summary>
        /// Chains implicitly to the base parameterless constructor, and NoInlining stops the JIT
        /// from inlining it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceMethodNotSupportedException() { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceMethodNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceMethodNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }


        /// <summary>
        /// This is the only overload here that takes an explicit message; the others pass none to
        /// the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceMethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) { }
    }
}
