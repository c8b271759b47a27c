/*
 * Holds one application identifier code record: its number, name, main code field, a list of
 * further code fields, and the identifier's own data settings. The inherited record number is
 * simply the code number, so the base constructors set it through the validating AICodeNumber
 * setter once the Reset override has filled in defaults. Each reference property refuses null and
 * the number refuses negatives, throwing the invalid field value exception.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiAICodeFile : YapDigiAbstractFile
    {
        private int _aiCodeNumber;
        private YapDigiDeviceString _aiCodeName;
        private YapDigiAICodeField _aiCode;
        private List<YapDigiAICodeField> _aiCodeFields;


        /// <summary>
        /// The base parameterless constructor does not call Reset, so this call puts an empty name,
        /// code and field list in place.
        /// </summary>
        public YapDigiAICodeFile()
        {
            Reset();
        }


        /// <summary>
        /// The base constructor calls Reset before assigning recordNumber, so a negative number
        /// throws while 0 is accepted.
        /// </summary>
        public YapDigiAICodeFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting) { }
        public YapDigiAICodeFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted) { }

        /// <summary>
        /// The base parameterless constructor runs first without Reset; the setters then validate
        /// each argument, so a null name or code throws, and the field list starts empty.
        /// </summary>
        public YapDigiAICodeFile(int aiCodeNumber, YapDigiDeviceString aiCodeName, YapDigiAICodeField aiCode)
        {
            AICodeNumber = aiCodeNumber;
            AICodeName = aiCodeName;
            AICode = aiCode;
            _aiCodeFields = new List<YapDigiAICodeField>();
        }
        /// <summary>
        /// The given list is stored itself, not copied, and null throws.
        /// </summary>
        public YapDigiAICodeFile(int aiCodeNumber, YapDigiDeviceString aiCodeName, YapDigiAICodeField aiCode, List<YapDigiAICodeField> aiCodeFields)
        {
            AICodeNumber = aiCodeNumber;
            AICodeName = aiCodeName;
            AICode = aiCode;
            AICodeFields = aiCodeFields;
        }


        [XmlIgnore]
        public override int RecordNumber
        {
            get { return AICodeNumber; }
            protected set { AICodeNumber = value; }
        }

        public int AICodeNumber
        {
            get { return _aiCodeNumber; }
            set
            {
                // Zero is valid here, while the other record types require a positive number; the
                // exception reports the number held before this assignment.
                if (value > -1)
                {
                    _aiCodeNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AICodeNumber");
                }
            }
        }

        public YapDigiDeviceString AICodeName
        {
            get { return _aiCodeName; }
            set
            {
                if (value != null)
                {
                    _aiCodeName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AICodeName");
                }
            }
        }

        public YapDigiAICodeField AICode
        {
            get { return _aiCode; }
            set
            {
                if (value != null)
                {
                    _aiCode = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AICode");
                }
            }
        }

        public List<YapDigiAICodeField> AICodeFields
        {
            get { return _aiCodeFields; }
            set
            {
                if (value != null)
                {
                    _aiCodeFields = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AICodeFields");
                }
            }
        }


        /// <summary>
        /// Leaves the five Identifier properties untouched, so they keep their values across a
        /// reset.
        /// </summary>
        public override void Reset()
        {
            _aiCodeNumber = 0;
            _aiCodeName = new YapDigiDeviceString();
            _aiCode = new YapDigiAICodeField();
            _aiCodeFields = new List<YapDigiAICodeField>();
        }

        /// <summary>
        /// The application identifier's own data: digits, preset value, size, source and type.
        /// </summary>
        public int IdentifierDataDigits { get; set; }

        public string IdentifierDataPreset { get; set; }

        public YapAICodeDataSizeTypes IdentifierDataSize { get; set; }

        public YapAICodeDataSourceTypes IdentifierDataSourceCode { get; set; }

        public YapAICodeDataTypes IdentifierDataType { get; set; }
    }
}
