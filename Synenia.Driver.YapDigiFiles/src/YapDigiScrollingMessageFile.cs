/*
 * Represents one scrolling message record: a positive message number, which also serves as the
 * record number, plus a non-null message string. The setters throw
 * YapDigiFileInvalidFieldValueException for a number of 0 or less or a null string. Reset bypasses
 * them and leaves number 0 with an empty string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiScrollingMessageFile : YapDigiAbstractFile
    {
        #region Attributes

        private int _ScrollMessageNumber;
        private string _ScrollMessageData;

        #endregion

        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _ScrollMessageNumber; }
            // Goes through ScrollMessageNumber so the same positive check applies to RecordNumber.
            protected set { ScrollMessageNumber = value; }
        }

        public int ScrollMessageNumber
        {
            get { return _ScrollMessageNumber; }
            set
            {
                if (value > 0)
                {
                    _ScrollMessageNumber = value;
                }
                else
                {
                    // The reported record number is the value held before this failed assignment.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ScrollMessageNumber");
                }
            }
        }

        public string ScrollMessageData
        {
            get { return _ScrollMessageData; }
            set
            {
                // Empty strings pass; only null is refused.
                if (value != null)
                {
                    _ScrollMessageData = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ScrollMessageData");
                }
            }
        }

        #endregion

        #region Constructors

        public YapDigiScrollingMessageFile()
            : base()
        {
            this.Reset();
        }

        public YapDigiScrollingMessageFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiScrollingMessageFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Chains to the implicit base(), calls no Reset, and sets both values through the
        /// validating properties, number first. (3, "Hi") gives message 3. (0, "Hi") throws and
        /// reports record 0. (7, null) throws and reports record 7, because the number is assigned
        /// before the data.
        /// </summary>
        public YapDigiScrollingMessageFile(int scrollMessageNumber, string scrollMessageData)
        {
            ScrollMessageNumber = scrollMessageNumber;
            ScrollMessageData = scrollMessageData;
        }

        #endregion

        public override void Reset()
        {
            // Writes the fields directly so the reset number 0 does not trip the setter check.
            this._ScrollMessageNumber = 0;
            this._ScrollMessageData = string.Empty;
        }
    }
}
