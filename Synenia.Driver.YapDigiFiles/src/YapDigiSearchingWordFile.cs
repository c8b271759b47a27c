/*
 * Represents one searching word record: a positive word number, also used as the record number,
 * plus a non-null YapDigiDeviceString name. The setters enforce both rules by throwing
 * YapDigiFileInvalidFieldValueException. Reset bypasses them and leaves number 0 with a newly
 * constructed name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiSearchingWordFile : YapDigiAbstractFile
    {
        #region Attributes

        private int _WordNumber;
        private YapDigiDeviceString _WordName;

        #endregion

        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _WordNumber; }
            // Routes through WordNumber, so RecordNumber gets the same positive check.
            protected set { WordNumber = value; }
        }

        public int WordNumber
        {
            get { return _WordNumber; }
            set
            {
                if (value > 0)
                {
                    _WordNumber = value;
                }
                else
                {
                    // The reported record number is the value held before this failed assignment.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "WordNumber");
                }
            }
        }

        public YapDigiDeviceString WordName
        {
            get { return _WordName; }
            set
            {
                // Only null is refused; any YapDigiDeviceString instance is stored as given.
                if (value != null)
                {
                    _WordName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "WordName");
                }
            }
        }

        #endregion

        #region Constructors

        public YapDigiSearchingWordFile()
            : base()
        {
            this.Reset();
        }

        public YapDigiSearchingWordFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiSearchingWordFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Uses the implicit base() and sets both values through the validating setters, number
        /// first. (2, null) throws and reports record 2. (0, name) throws before the name is
        /// stored.
        /// </summary>
        public YapDigiSearchingWordFile(int wordNumber, YapDigiDeviceString wordName)
        {
            WordNumber = wordNumber;
            WordName = wordName;
        }

        #endregion

        public override void Reset()
        {
            this._WordNumber = 0;
            // Each reset creates a new YapDigiDeviceString, so the record no longer holds the name
            // object it had before.
            this._WordName = new YapDigiDeviceString();
        }
    }
}
