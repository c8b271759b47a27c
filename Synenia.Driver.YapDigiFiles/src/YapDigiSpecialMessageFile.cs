using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents special messages file.
    /// </summary>
    [Serializable]
    public class YapDigiSpecialMessageFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for SpecialMessageNumber.
        /// </summary>
        private int specialMessageNumber;

        /// <summary>
        /// Private field. This field is holder for SpecialMessageLabelNumber.
        /// </summary>
        private YapLabelTypes specialMessageLabelNumber;

        /// <summary>
        /// Private field. This field is holder for SpecialMessageNames.
        /// </summary>
        private List<YapDigiDeviceString> specialMessageNames;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSpecialMessageFile() {
            // Reset sets SpecialMessageNumber to 0, which its setter refuses. A default-built
            // record needs a number assigned before it is valid.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSpecialMessageFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSpecialMessageFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value appears once, under SpecialMessageNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // A record number of 0 or below throws through the SpecialMessageNumber check.
                this.SpecialMessageNumber = value;
            }
            get {
                return specialMessageNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents special message number for YAP-Digi device special message file's record.
        /// Data type: int, value between 1 and 255, both inclusive.
        /// </summary>
        public int SpecialMessageNumber {
            set {
                // Values of 1 and above pass. There is no upper limit in this check.
                if (value > 0)
                    specialMessageNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecialMessageNumber");
            }
            get {
                return specialMessageNumber;
            }
        }

        /// <summary>
        /// Property that represents special message label number for YAP-Digi device special message file's record.
        /// Data type: YapLabelTypes.
        /// </summary>
        public YapLabelTypes SpecialMessageLabelNumber {
            // Any value is stored without a check, including values outside the named members of
            // YapLabelTypes.
            set {
                specialMessageLabelNumber = value;
            }
            get {
                return specialMessageLabelNumber;
            }
        }

        /// <summary>
        /// Property that represents special message name for YAP-Digi device special message file's record.
        /// Data type: sequence of YAP-Digi proprietary strings, each 1 - 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public List<YapDigiDeviceString> SpecialMessageNames {
            // The list is kept by reference. An empty list passes; only null throws.
            set {
                if (value != null)
                    specialMessageNames = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecialMessageNames");
            }
            get {
                return specialMessageNames;
            }
        }
        #endregion

        #region Implementation of additional methods.
        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            // The field is assigned directly because the setter would reject 0. The label is set
            // to Unknown until one is assigned.
            specialMessageNumber = 0;
            specialMessageLabelNumber = YapLabelTypes.Unknown;
            specialMessageNames = new List<YapDigiDeviceString>();
        }
        #endregion
    }
}
