using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Only part of a file could be written; FileType names it.
    /// </summary>
    public class YapDevicePartialWriteErrorException : YapDeviceException
    {
        public YapDevicePartialWriteErrorException() { }
        public YapDevicePartialWriteErrorException(string fileType) : base("Only part of a file could be written", null, fileType, -1, null) { }
    }
}
