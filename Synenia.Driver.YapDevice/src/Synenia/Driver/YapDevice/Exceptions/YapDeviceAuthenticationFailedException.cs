using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device refused the login.
    /// </summary>
    public class YapDeviceAuthenticationFailedException : YapDeviceException
    {
        public YapDeviceAuthenticationFailedException() { }
        public YapDeviceAuthenticationFailedException(string message) : base(message) { }
    }
}
