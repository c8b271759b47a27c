/*
 * Defines the digi device's out-of-memory error as a subclass of the YapDevice one, adding no
 * fields. Each constructor forwards its arguments to the matching base constructor. Unlike the
 * no-data and read errors, it declares no overload taking only deviceName and fileType, so those
 * two must come with a record number, an inner exception or both.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
    public class YapDigiDeviceOutOfMemoryException : YapDeviceOutOfMemoryException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceOutOfMemoryException() { }


        /// <summary>
        /// This is the smallest overload that carries a device name, and it also requires a record
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceOutOfMemoryException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceOutOfMemoryException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceOutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }


        /// <summary>
        /// This is the only overload that supplies an explicit message to the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDeviceOutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) { }
    }
}
