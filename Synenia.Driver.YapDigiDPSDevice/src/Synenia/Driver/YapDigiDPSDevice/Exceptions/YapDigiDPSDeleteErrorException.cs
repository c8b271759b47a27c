/*
 * Adds nothing of its own: both constructors forward device name, file type, cause and, in one
 * form, the record number to the shared delete exception.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice.Exceptions
{
    /// <summary>
    /// Raised when deleting a record from the DPS scale fails.
    /// </summary>
    public class YapDigiDPSDeleteErrorException : YapDigiDeviceDeleteErrorException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSDeleteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }

        /// <summary>
        /// NoInlining on both constructors keeps them as separate frames in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSDeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
    }
}
