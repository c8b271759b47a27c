using System;

namespace Synenia.Driver.YapDigiFiles.Exceptions
{
    /// <summary>
    /// Base of the errors raised by the YAP-Digi file (record) classes.
    /// </summary>
    [Serializable]
    public class YapDigiFileException : Exception
    {
        public YapDigiFileException() { }

        public YapDigiFileException(string message) : base(message) { }

        public YapDigiFileException(string message, Exception innerException) : base(message, innerException) { }
    }
}
