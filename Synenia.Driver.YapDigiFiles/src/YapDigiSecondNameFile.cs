using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents second names file.
    /// </summary>
    [Serializable]
    public class YapDigiSecondNameFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for Number.
        /// </summary>
        private int number;

        /// <summary>
        /// Private field. This field is holder for Names.
        /// </summary>
        private List<YapDigiDeviceString> names;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondNameFile() {
            // Reset leaves Number at 0, which the Number setter would reject. A default-built
            // record therefore holds no valid number until one is assigned.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondNameFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondNameFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents second name number for YAP-Digi device second name file's record.
        /// Data type: int, value between 1 and 255, both inclusive.
        /// </summary>
        public int Number {
            // Only zero and negative values are rejected here. Any positive int is accepted as it
            // stands.
            set {
                if (value > 0)
                    number = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Number");
            }
            get {
                return number;
            }
        }

        /// <summary>
        /// Property that represents list of names (in all supported languages) for YAP-Digi device second name file's record.
        /// Data type: sequence of YAP-Digi proprietary strings, each 1 to 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public List<YapDigiDeviceString> Names {
            // The given list is stored by reference, so later changes made by the caller show up
            // in this record. An empty list passes this check.
            set {
                if (value != null)
                    names = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Names");
            }
            get {
                return names;
            }
        }
        #endregion

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value is written once, under Number, and not twice.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            // Routing through Number means a record number below 1 throws the same exception as a
            // bad Number.
            protected set {
                this.Number = value;
            }
            get {
                return number;
            }
        }

        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            // The fields are written directly because the Number setter would throw on 0.
            number = 0;
            names = new List<YapDigiDeviceString>();
        }
        #endregion
    }
}
