/*
 * Adds nothing of its own: both constructors forward device name, file type, cause and, in one
 * form, the record number to the shared delete exception.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS5600Device.Exceptions
{
    /// <summary>
    /// Raised when deleting a record from the DPS5600 scale fails.
    /// </summary>
    public class YapDigiDPS5600DeleteErrorException : YapDigiDeviceDeleteErrorException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS5600DeleteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }

        /// <summary>
        /// NoInlining on both constructors keeps them as separate frames in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS5600DeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) { }
    }
}
