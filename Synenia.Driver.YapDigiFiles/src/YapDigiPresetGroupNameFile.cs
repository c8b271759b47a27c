/*
 * Holds one preset group name record: a group number that is also the record's key, a status, a
 * main name, and four further names with optional per-name encodings. The group number is the only
 * validated field. Its setter rejects values of zero or less, and the inherited RecordNumber
 * setter goes through it, so the same check applies there. Reset clears the number to zero by
 * writing the field directly, so a freshly reset record holds a key that the setter itself would
 * refuse until a real number is assigned.
 */
using Synenia.Driver.YapDigiFiles.Exceptions;
using System;
using Synenia.Driver.YapDigiFiles.Enums;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Text;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiPresetGroupNameFile: YapDigiAbstractFile
    {
        #region Class variables

        /// <summary>
        /// Only Reset writes this field directly; every other write goes through PresetGroupNumber
        /// and so must be greater than zero.
        /// </summary>
        private int pPresetGroupNumber;

        /// <summary>
        /// The Never setting hides these fields in the debugger, so their values are seen there
        /// only through the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private YapPresetGroupNameStatusTypes pStatus;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pName1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pName2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pName3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pName4;

        #endregion Class variables

        #region Constructors

        public YapDigiPresetGroupNameFile()
            : base()
        {
            // init properties
            this.Reset();
        }

        public YapDigiPresetGroupNameFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiPresetGroupNameFile(int recordNumber,
                                          bool flagForDeleting,
                                          bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }


        /// <summary>
        /// Resets first and then assigns through the validating setter, so 0 or a negative number
        /// throws from this constructor. For example, new YapDigiPresetGroupNameFile(0) fails, and
        /// the exception reports record number 0 because Reset already ran.
        /// </summary>
        public YapDigiPresetGroupNameFile(int presetGroupNumber)
        {
            // Reset.
            this.Reset();

            // Assign the class properties to the method parameters.
            this.PresetGroupNumber = presetGroupNumber;
        }

        #endregion Constructors

        #region Properties

        // Description : Overrides YapDigiAbstractFile's abstract RecordNumber property
        //               and maps it to pPresetGroupNumber.

        // XmlIgnore   : When serializing YapDigiPresetGroupNameFile to XML,
        //               this property must be ignored because it is identical 
        //               to the PresetGroupNumber property.
        //               So, XmlIgnore must be removed if RecordNumber is
        //               mapped to a class member other than PresetGroupNumber.

        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return pPresetGroupNumber;
            }
            protected set
            {
                // Routes through the property rather than the field, so a base-class assignment of
                // 0 or less throws the same exception as a direct one.
                this.PresetGroupNumber = value;
            }
        }


        public int PresetGroupNumber
        {
            get
            {
                return pPresetGroupNumber;
            }
            set
            {
                // Only strictly positive numbers are kept: 1 is stored, while 0 or -5 leave the
                // old value unchanged and throw.
                if (value > 0)
                {
                    pPresetGroupNumber = value;
                }
                else
                {
                    // RecordNumber still reads the old number here because the field has not been
                    // changed, so the exception names the record as it was before the rejected
                    // write.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name,
                                                                    this.RecordNumber,
                                                                    "PresetGroupNumber");
                }
            }
        }

        public YapPresetGroupNameStatusTypes Status
        {
            get
            {
                return pStatus;
            }
            set
            {
                pStatus = value;
            }
        }

        public string Name
        {
            get
            {
                return pName;
            }
            set
            {
                pName = value;
            }
        }

        public string Name1
        {
            get
            {
                return pName1;
            }
            set
            {
                pName1 = value;
            }
        }

        public string Name2
        {
            get
            {
                return pName2;
            }
            set
            {
                pName2 = value;
            }
        }


        public string Name3
        {
            get
            {
                return pName3;
            }
            set
            {
                pName3 = value;
            }
        }

        public string Name4
        {
            get
            {
                return pName4;
            }
            set
            {
                pName4 = value;
            }
        }

        #endregion Properties

        // Reset
        public override void Reset()
        {
            pPresetGroupNumber = 0;
            // Status returns to the None member on every Reset.
            pStatus = YapPresetGroupNameStatusTypes.None;
            // All five names start empty rather than null.
            pName = String.Empty;
            pName1 = String.Empty;
            pName2 = String.Empty;
            pName3 = String.Empty;
            pName4 = String.Empty;
        }

        /// <summary>
        /// Encodings of the four names; null means the device's own encoding.
        /// </summary>
        [XmlIgnore]
        public Encoding Name1Encoding { get; set; }

        /// <summary>
        /// Like Name1Encoding, this is excluded from XML and left untouched by Reset, so an
        /// encoding set before a Reset is still in place afterwards.
        /// </summary>
        [XmlIgnore]
        public Encoding Name2Encoding { get; set; }

        [XmlIgnore]
        public Encoding Name3Encoding { get; set; }

        [XmlIgnore]
        public Encoding Name4Encoding { get; set; }
    }
}
