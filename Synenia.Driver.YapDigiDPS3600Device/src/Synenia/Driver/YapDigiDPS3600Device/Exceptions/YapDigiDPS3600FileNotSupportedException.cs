using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS3600Device.Exceptions
{
    /// <summary>
    /// Raised when a record type is not supported by the DPS3600 scale.
    /// </summary>
    public class YapDigiDPS3600FileNotSupportedException : YapDigiDeviceFileNotSupportedException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600FileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS3600FileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
    }
}
