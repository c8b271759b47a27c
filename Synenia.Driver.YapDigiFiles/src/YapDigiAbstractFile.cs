/*
 * Base class for the record types: it carries the deletion, FTP transfer, corruption, creation
 * date and checksum state each record shares, and leaves the record number to each subclass. The
 * two parameterized constructors call the virtual Reset, so the subclass override fills in its
 * defaults, and only then assign RecordNumber through the subclass setter, which validates it.
 */
using System;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public abstract class YapDigiAbstractFile
    {
        private bool _flagForDeleting;
        private bool _sendFileToFtp;
        private bool _deleteFileFromFtp;
        private bool _isCorrupted;
        private string _corruptedInfo;

        private DateTime _creationDate;
        private string _checkSum;


        /// <summary>
        /// Subclasses map this to their own public number property, which is what gets serialized.
        /// </summary>
        [XmlIgnore]
        public abstract int RecordNumber { get; protected set; }


        /// <summary>
        /// New records default to being sent to FTP, not deleted and not corrupted, stamped with
        /// local time; checksum and corruption info stay null.
        /// </summary>
        public YapDigiAbstractFile()
        {
            _flagForDeleting = false;
            _sendFileToFtp = true;
            _deleteFileFromFtp = false;
            _isCorrupted = false;
            _creationDate = DateTime.Now;
        }
        public YapDigiAbstractFile(int recordNumber, bool flagForDeleting)
        {
            _flagForDeleting = false;
            _sendFileToFtp = true;
            _deleteFileFromFtp = false;
            _isCorrupted = false;
            _creationDate = DateTime.Now;

            // Reset must come first: it sets the number back to zero, so calling it after the
            // assignment would lose recordNumber.
            this.Reset();
            RecordNumber = recordNumber;
            this._flagForDeleting = flagForDeleting;
        }
        public YapDigiAbstractFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
        {
            _flagForDeleting = false;
            _sendFileToFtp = true;
            _deleteFileFromFtp = false;
            _isCorrupted = false;
            _creationDate = DateTime.Now;

            this.Reset();
            RecordNumber = recordNumber;
            this._flagForDeleting = flagForDeleting;
            this._isCorrupted = isCorrupted;
        }


        public bool FlagForDeleting
        {
            get { return _flagForDeleting; }
            set { _flagForDeleting = value; }
        }

        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        public string CheckSum
        {
            get { return _checkSum; }
            set { _checkSum = value; }
        }

        public bool SendFileToFtp
        {
            get { return _sendFileToFtp; }
            set
            {
                _sendFileToFtp = value;
                // Setting true clears the delete flag so a record is never marked for both sending
                // and deleting; setting false leaves the other flag alone, so both may be false.
                if(value)
                {
                    _deleteFileFromFtp = false;
                }
            }
        }

        public bool DeleteFileFromFtp
        {
            get { return _deleteFileFromFtp; }
            set
            {
                _deleteFileFromFtp = value;

                if(value)
                {
                    _sendFileToFtp = false;
                }
            }
        }

        public bool IsCorrupted
        {
            get { return _isCorrupted; }
            set { _isCorrupted = value; }
        }

        public string CorruptedInfo
        {
            get { return _corruptedInfo; }
            set { _corruptedInfo = value; }
        }


        public virtual void Reset() { }
    }
}
