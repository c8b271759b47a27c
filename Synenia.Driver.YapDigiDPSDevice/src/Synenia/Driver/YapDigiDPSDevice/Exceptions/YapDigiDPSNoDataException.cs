using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice.Exceptions
{
    /// <summary>
    /// Raised when the DPS scale holds no record of the asked number.
    /// </summary>
    public class YapDigiDPSNoDataException : YapDigiDeviceNoDataException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPSNoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
    }
}
