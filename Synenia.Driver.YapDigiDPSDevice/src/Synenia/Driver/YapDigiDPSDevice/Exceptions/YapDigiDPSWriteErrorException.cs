/*
 * Adds nothing of its own: both constructors forward device name, file type, cause and, in one
 * form, the record number to the shared write exception.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice.Exceptions
{
    /// <summary>
    /// Raised when writing a record to the DPS scale fails.
    /// </summary>
    public class YapDigiDPSWriteErrorException : YapDigiDeviceWriteErrorException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSWriteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }

        /// <summary>
        /// NoInlining on both constructors keeps them as separate frames in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSWriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
    }
}
