using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice.Exceptions
{
    /// <summary>
    /// Raised when a record type is not supported by the DPS scale.
    /// </summary>
    public class YapDigiDPSFileNotSupportedException : YapDigiDeviceFileNotSupportedException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSFileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSFileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
    }
}
