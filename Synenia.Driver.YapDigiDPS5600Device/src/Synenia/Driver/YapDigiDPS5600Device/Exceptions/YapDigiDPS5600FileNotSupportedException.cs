using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS5600Device.Exceptions
{
    /// <summary>
    /// Raised when a record type is not supported by the DPS5600 scale.
    /// </summary>
    public class YapDigiDPS5600FileNotSupportedException : YapDigiDeviceFileNotSupportedException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS5600FileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS5600FileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) { }
    }
}
