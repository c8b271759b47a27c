/*
 * Models a PLU 3 record that holds a status and four lists of multi-language names, keyed by its
 * PLU number. The record number and PLUNumber read and write one backing field. The PLUNumber
 * setter and the four name-list setters throw YapDigiFileInvalidFieldValueException rather than
 * store a bad value. PLUNumber rejects zero and negatives, and each list setter rejects null. The
 * lists start empty, so callers can enumerate them at once without null checks.
 */
namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using System.Collections.Generic;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiFiles.Exceptions;

    /// <summary>
    /// This class represents a PLU 3 file that can be managed by a YapDigiFileCollection.
    /// </summary>
    [Serializable]
    public class YapDigiPlu3File : YapDigiAbstractFile
    {
        /// <summary>
        /// Starts at 0, a value the setter would reject, so a default-constructed record reports
        /// record number 0 until PLUNumber is assigned.
        /// </summary>
        private int pluNumber;

        public YapPlu3StatusTypes Status { get; set; }

        /// <summary>
        /// Each of the four name lists is created empty here, and its setter refuses null, so the
        /// getters never return null.
        /// </summary>
        private List<YapDigiDeviceMultiLanguageString> _names1 = new List<YapDigiDeviceMultiLanguageString>();

        private List<YapDigiDeviceMultiLanguageString> _names2 = new List<YapDigiDeviceMultiLanguageString>();

        private List<YapDigiDeviceMultiLanguageString> _names3 = new List<YapDigiDeviceMultiLanguageString>();

        private List<YapDigiDeviceMultiLanguageString> _names4 = new List<YapDigiDeviceMultiLanguageString>();

        /// <summary>
        /// Default Constructor
        /// <see cref="YapDigiPlu3File" />
        /// </summary>
        public YapDigiPlu3File()
        {
        }

        public YapDigiPlu3File(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Record number is set to plu number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return pluNumber; }
            // Writes through PLUNumber, so a record number set by this type or a subclass gets the
            // same greater-than-zero check.
            protected set { this.PLUNumber = value; }
        }

        /// <summary>
        /// PLU Number must be greater than 0
        /// </summary>
        public int PLUNumber
        {
            get
            {
                return pluNumber;
            }
            set
            {
                // Only 1 and up is stored. For example, 0 or -5 throws and the previous number
                // stays.
                if (value > 0)
                {
                    pluNumber = value;
                }
                else
                {
                    // RecordNumber still returns the old number at this point, so the exception
                    // names the record as it was, not the rejected value.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUNumber");
                }
            }
        }

        public List<YapDigiDeviceMultiLanguageString> Names1
        {
            get
            {
                return _names1;
            }
            set
            {
                // Null throws; any other list is stored by reference, not copied. Later changes
                // the caller makes to that list therefore show up in this record.
                if (value != null)
                {
                    this._names1 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Names1");
                }
            }
        }

        public List<YapDigiDeviceMultiLanguageString> Names2
        {
            get
            {
                return _names2;
            }
            set
            {
                // Same rule as Names1: null throws, otherwise the caller's list instance is kept
                // as is.
                if (value != null)
                {
                    this._names2 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Names2");
                }
            }
        }

        public List<YapDigiDeviceMultiLanguageString> Names3
        {
            get
            {
                return _names3;
            }
            set
            {
                if (value != null)
                {
                    this._names3 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Names3");
                }
            }
        }

        public List<YapDigiDeviceMultiLanguageString> Names4
        {
            get
            {
                return _names4;
            }
            set
            {
                if (value != null)
                {
                    this._names4 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Names4");
                }
            }
        }
    }
}
