using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents specification file.
    /// </summary>
    [Serializable]
    public class YapDigiSpecificationFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for SpecificationNumber.
        /// </summary>
        private int specificationNumber;

        /// <summary>
        /// Private field. This field is holder for SpecificationFields.
        /// </summary>
        private List<YapDigiSpecificationField> specificationFields;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSpecificationFile() {
            // Reset gives number 0, which is a legal specification number, and an empty field
            // list.
            Reset();
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value appears once, under SpecificationNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // Record number 0 is allowed here. Only negative values throw through
                // SpecificationNumber.
                this.SpecificationNumber = value;
            }
            get {
                return specificationNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents specification number for YAP-Digi device specification file's record.
        /// Data type: int, value between 0 and 65535, both inclusive.
        /// </summary>
        public int SpecificationNumber {
            set {
                // A value greater than -1 means 0 and above pass. There is no upper limit in this
                // check.
                if (value > -1)
                    specificationNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecificationNumber");
            }
            get {
                return specificationNumber;
            }
        }

        /// <summary>
        /// Property that represents specification fields for YAP-Digi device specification file's record.
        /// </summary>
        public List<YapDigiSpecificationField> SpecificationFields {
            set {
                // The list is kept by reference. An empty list is accepted; only null throws.
                if (value != null)
                    specificationFields = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecificationFields");
            }
            get {
                return specificationFields;
            }
        }
        #endregion

        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            specificationNumber = 0;
            specificationFields = new List<YapDigiSpecificationField>();
        }
    }
}
