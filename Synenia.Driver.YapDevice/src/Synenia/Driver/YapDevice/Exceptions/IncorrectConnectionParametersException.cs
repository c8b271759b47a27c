using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device type could not be built with the connection parameters given.
    /// </summary>
    public class IncorrectConnectionParametersException : YapDeviceException
    {
        public IncorrectConnectionParametersException(string message, Exception innerException) : base(message, innerException) { }
    }
}
