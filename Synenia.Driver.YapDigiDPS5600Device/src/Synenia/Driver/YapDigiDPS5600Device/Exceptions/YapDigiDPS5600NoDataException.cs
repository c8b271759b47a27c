using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPS5600Device.Exceptions
{
    /// <summary>
    /// Raised when the DPS5600 scale holds no record of the asked number.
    /// </summary>
    public class YapDigiDPS5600NoDataException : YapDigiDeviceNoDataException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDPS5600NoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) { }
    }
}
