/*
 * Gives the digi device its own read-error exception, derived from the YapDevice read error so
 * existing base-type handlers still catch it. The class holds no state. Its six constructors
 * accept the device name and file type, optionally with a record number, an inner exception or a
 * message. Each constructor passes these unchanged to the base constructor with the same
 * signature.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
    public class YapDigiDeviceReadErrorException : YapDeviceReadErrorException
    {
        /// <summary>
        /// Relies on the implicit call to the base parameterless constructor, and NoInlining keeps
        /// the JIT from inlining it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException() { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException(string deviceName, string fileType) : base(deviceName, fileType) { }


        /// <summary>
        /// This overload adds a record number to the two strings and sends all three to the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }


        /// <summary>
        /// This is the only overload taking a message; every other overload leaves that argument
        /// out of the base call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
