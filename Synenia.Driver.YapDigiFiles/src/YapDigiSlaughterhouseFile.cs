using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents slaughterhouses file.
    /// </summary>
    [Serializable]
    public class YapDigiSlaughterhouseFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for SlaughterhouseNumber.
        /// </summary>
        private int slaughterhouseNumber;
        /// <summary>
        /// Private field. This field is holder for LinkedSlaughterhouseCountry.
        /// </summary>
        private int linkedSlaughterhouseCountry;
        /// <summary>
        /// Private field. This field is holder for SlaughterhouseName.
        /// </summary>
        private YapDigiDeviceString slaughterhouseName;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSlaughterhouseFile() {
            // Reset gives an empty name object, not null, so SlaughterhouseName is never null
            // after default construction.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSlaughterhouseFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSlaughterhouseFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSlaughterhouseFile(int slaughterhouseNumber, int linkedSlaughterhouseCountry, YapDigiDeviceString slaughterhouseName) {
            // Each value goes through its validating setter in this order. The first bad value
            // throws and leaves the later fields unset.
            this.SlaughterhouseNumber = slaughterhouseNumber;
            this.LinkedSlaughterhouseCountry = linkedSlaughterhouseCountry;
            this.SlaughterhouseName = slaughterhouseName;
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value appears once, under SlaughterhouseNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // A record number of 0 or below throws through the SlaughterhouseNumber check.
                this.SlaughterhouseNumber = value;
            }
            get {
                return slaughterhouseNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents slaughterhouse number for YAP-Digi device slaughterhouse file's record.
        /// Data type: int, value between 1 and 3999, both inclusive.
        /// </summary>
        public int SlaughterhouseNumber {
            set {
                // Values of 1 and above pass. There is no upper limit in this check.
                if (value > 0)
                    slaughterhouseNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SlaughterhouseNumber");
            }
            get {
                return slaughterhouseNumber;
            }
        }

        /// <summary>
        /// Property that represents linked slaughterhouse country id for YAP-Digi device slaughterhouse file's record.
        /// Data type: int, value between 0 and 999, both inclusive.
        /// </summary>
        public int LinkedSlaughterhouseCountry {
            set {
                // A value greater than -1 means 0 is a legal country id. Only negative values
                // throw.
                if (value > -1)
                    linkedSlaughterhouseCountry = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedSlaughterhouseCountry");
            }
            get {
                return linkedSlaughterhouseCountry;
            }
        }

        /// <summary>
        /// Property that represents slaughterhouse name for YAP-Digi device slaughterhouse file's record.
        /// Data type: YAP-Digi proprietary string, 1 - 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public YapDigiDeviceString SlaughterhouseName {
            set {
                // The object is stored by reference. Only null is refused; an empty name passes.
                if (value != null)
                    slaughterhouseName = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SlaughterhouseName");
            }
            get {
                return slaughterhouseName;
            }
        }
        #endregion

        #region Implementation of additional methods.
        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            // A slaughterhouse number of 0 is held here but would be refused by its setter. The
            // country id of 0 is valid.
            slaughterhouseNumber = 0;
            linkedSlaughterhouseCountry = 0;
            slaughterhouseName = new YapDigiDeviceString();
        }
        #endregion
    }
}
