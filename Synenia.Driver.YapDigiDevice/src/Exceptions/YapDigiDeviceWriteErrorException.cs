/*
 * Declares the digi device's write-error exception as a subclass of the YapDevice write error,
 * with no added fields. Each constructor only forwards its arguments to the matching base
 * constructor. As with the out-of-memory error, there is no overload with just deviceName and
 * fileType, so callers must also give a record number or an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
    public class YapDigiDeviceWriteErrorException : YapDeviceWriteErrorException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceWriteErrorException() { }


        /// <summary>
        /// This is the smallest overload that carries a device name, and it also needs a record
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceWriteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceWriteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceWriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }


        /// <summary>
        /// This is the only overload passing an explicit message to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceWriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
