using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents storage temperatures file.
    /// </summary>
    [Serializable]
    public class YapDigiStorageTemperatureFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for TemperatureNumber.
        /// </summary>
        private int temperatureNumber;

        /// <summary>
        /// Private field. This field is holder for TemperatureNames.
        /// </summary>
        private List<YapDigiDeviceString> temperatureNames;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiStorageTemperatureFile() {
            // Reset sets TemperatureNumber to 0, which its setter refuses. A default-built record
            // needs a number before it is valid.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiStorageTemperatureFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiStorageTemperatureFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiStorageTemperatureFile(int temperatureNumber, List<YapDigiDeviceString> temperatureNames) {
            // This overload does not call Reset. The number is checked first, so a bad number
            // throws before the name list is stored.
            this.TemperatureNumber = temperatureNumber;
            // The caller's list is stored by reference, not copied. A null list throws.
            this.TemperatureNames = temperatureNames;
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value appears once, under TemperatureNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // A record number of 0 or below throws through the TemperatureNumber check.
                this.TemperatureNumber = value;
            }
            get {
                return temperatureNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents storage temperature number for YAP-Digi device storage temperature file's record.
        /// Data type: int, value between 1 and 255, both inclusive.
        /// </summary>
        public int TemperatureNumber {
            set {
                // Values of 1 and above pass. There is no upper limit in this check.
                if (value > 0)
                    temperatureNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TemperatureNumber");
            }
            get {
                return temperatureNumber;
            }
        }

        /// <summary>
        /// Property that represents list of names (in all supported languages) for YAP-Digi device storage temperature file's record.
        /// Data type: sequence of YAP-Digi proprietary strings, each 1 to 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public List<YapDigiDeviceString> TemperatureNames {
            set {
                // An empty list passes; only null throws.
                if (value != null)
                    temperatureNames = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TemperatureNames");
            }
            get {
                return temperatureNames;
            }
        }
        #endregion

        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            // The field is assigned directly because the setter would reject 0.
            temperatureNumber = 0;
            temperatureNames = new List<YapDigiDeviceString>();
        }
    }
}
