using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// Base of every device error; carries the device, the file type and the record it concerns.
    /// </summary>
    public class YapDeviceException : Exception
    {
        /// <summary>
        /// Set by hosts that log device errors themselves.
        /// </summary>
        public static bool AutoWriteToLog { get; set; }

        public string DeviceName { get; private set; }
        public string FileType { get; private set; }
        public int RecordNumber { get; private set; }

        public YapDeviceException() { }

        public YapDeviceException(string message) : base(message) { }

        public YapDeviceException(string message, Exception innerException) : base(message, innerException) { }

        public YapDeviceException(string message, string deviceName, string fileType, int recordNumber, Exception innerException)
            : base(message, innerException)
        {
            DeviceName = deviceName;
            FileType = fileType;
            RecordNumber = recordNumber;
        }

        /// <summary>
        /// Message naming what failed, the device, the file type and, when known, the record.
        /// </summary>
        protected static string Describe(string what, string deviceName, string fileType, int recordNumber)
        {
            string message = what + " Device: " + deviceName + ", file: " + fileType;
            return recordNumber >= 0 ? message + ", record: " + recordNumber : message;
        }
    }
}
