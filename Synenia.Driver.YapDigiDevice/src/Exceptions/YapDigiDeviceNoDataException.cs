/*
 * Declares the digi device's no-data error as a subclass of the YapDevice one, so a catch on the
 * base type also handles it. Its six constructors add no fields of their own. Each one hands
 * deviceName, fileType and, where given, recordNumber, innerException or message straight to the
 * base constructor with the same parameter list.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
    public class YapDigiDeviceNoDataException : YapDeviceNoDataException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException() { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException(string deviceName, string fileType) : base(deviceName, fileType) { }


        /// <summary>
        /// This overload adds recordNumber to the two strings and is otherwise the same
        /// pass-through as the one above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }


        /// <summary>
        /// This is the only overload here that takes a message; the other overloads pass none to
        /// the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceNoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
