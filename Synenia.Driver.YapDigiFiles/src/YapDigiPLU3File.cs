/*
 * Holds one PLU3 record: a positive PLU number that doubles as the record number, a status value,
 * and four lists of device strings. The parameterless constructor calls Reset to fill defaults,
 * while the other two constructors only pass their arguments to the base class. Every public
 * setter except Status validates its input and throws YapDigiFileInvalidFieldValueException naming
 * the rejected field.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiPLU3File : YapDigiAbstractFile
    {
        /// <summary>
        /// Backs both PLUNumber and RecordNumber; 0 means no number has been set, a value the
        /// PLUNumber setter itself would reject.
        /// </summary>
        int _PLUNumber = 0;

        YapPlu3StatusTypes _Status;

        /// <summary>
        /// These lists stay null until Reset runs or a setter assigns one, and the parameterized
        /// constructors do not call Reset themselves.
        /// </summary>
        List<YapDigiDeviceString> _Name1 = null;
        List<YapDigiDeviceString> _Name2 = null;
        List<YapDigiDeviceString> _Name3 = null;
        List<YapDigiDeviceString> _Name4 = null;

        public YapPlu3StatusTypes Status
        {
            get
            {
                return (this._Status);
            }
            set
            {
                this._Status = value;
            }
        }

        public YapDigiPLU3File() : base()
        {
            Reset();
        }

        public YapDigiPLU3File(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiPLU3File(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }
        
        /// <summary>
        /// XmlIgnore keeps the XML serializer from writing this value twice, since PLUNumber
        /// exposes the same field.
        /// </summary>
        [XmlIgnore()]
        public override int RecordNumber
        {
            get
            {
                return this._PLUNumber;
            }
            // Routes through PLUNumber so a protected assignment gets the same positive-only check
            // and exception.
            protected set
            {
                PLUNumber = value;
            }
        }

        public int PLUNumber
        {
            get
            {
                return this._PLUNumber;
            }
            set
            {
                if (value > 0)
                {
                    this._PLUNumber = value;
                }
                else
                {
                    // RecordNumber still holds the old number here, so setting 0 on PLU 12 reports
                    // record 12, or 0 if none was ever set.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "PLUNumber");
                }
            }
        }

        public List<YapDigiDeviceString> Names1
        {
            get
            {
                return this._Name1;
            }
            set
            {
                // Only null is rejected, so an empty list is accepted. The list is stored by
                // reference, so later changes by the caller show up in this record. The same rule
                // holds for Names2 to Names4.
                if (value != null)
                {
                    this._Name1 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "Names1");
                }
            }
        }

        public List<YapDigiDeviceString> Names2
        {
            get
            {
                return this._Name2;
            }
            set
            {
                if (value != null)
                {
                    this._Name2 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "Names2");
                }
            }
        }

        public List<YapDigiDeviceString> Names3
        {
            get
            {
                return this._Name3;
            }
            set
            {
                if (value != null)
                {
                    this._Name3 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "Names3");
                }
            }
        }

        public List<YapDigiDeviceString> Names4
        {
            get
            {
                return this._Name4;
            }
            set
            {
                if (value != null)
                {
                    this._Name4 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "Names4");
                }
            }
        }

        public override void Reset()
        {
            // Writes the field directly because assigning 0 through PLUNumber would throw.
            this._PLUNumber = 0;
            this.Status = YapPlu3StatusTypes.None;
            // New empty lists replace the old ones rather than clearing them, so a list taken
            // earlier from a getter is no longer part of this record.
            this._Name1 = new List<YapDigiDeviceString>();
            this._Name2 = new List<YapDigiDeviceString>();
            this._Name3 = new List<YapDigiDeviceString>();
            this._Name4 = new List<YapDigiDeviceString>();
        }
    }
}
