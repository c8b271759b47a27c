using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// An image could not be used; FileType names its file.
    /// </summary>
    public class YapDeviceInvalidImageException : YapDeviceException
    {
        public YapDeviceInvalidImageException() { }
        public YapDeviceInvalidImageException(string fileType) : base("An image could not be used", null, fileType, -1, null) { }
    }
}
