/*
 * Adds nothing of its own: both constructors forward device name, file type, cause and, in one
 * form, the record number to the shared write exception.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS3600Device.Exceptions
{
    /// <summary>
    /// Raised when writing a record to the DPS3600 scale fails.
    /// </summary>
    public class YapDigiDPS3600WriteErrorException : YapDigiDeviceWriteErrorException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600WriteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }

        /// <summary>
        /// NoInlining on both constructors keeps them as separate frames in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600WriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
    }
}
