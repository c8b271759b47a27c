using System;

namespace Synenia.Driver.YapDigiFiles.Exceptions
{
    /// <summary>
    /// Raised by a record's property setter when the value given for a field is out of its range.
    /// </summary>
    [Serializable]
    public class YapDigiFileInvalidFieldValueException : YapDigiFileException
    {
        public YapDigiFileInvalidFieldValueException(string fileTypeName, int recordNumber, string fieldName)
            : base(string.Format("Invalid value of field {0} in record {1} of {2}.", fieldName, recordNumber, fileTypeName))
        {
        }
    }
}
