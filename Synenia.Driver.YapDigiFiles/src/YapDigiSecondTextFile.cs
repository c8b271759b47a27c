using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents second texts file.
    /// </summary>
    [Serializable]
    public class YapDigiSecondTextFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for TextNumber.
        /// </summary>
        private int textNumber;

        /// <summary>
        /// Private field. This field is holder for TextNames.
        /// </summary>
        private List<YapDigiDeviceString> textNames;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondTextFile() {
            // Reset sets TextNumber to 0, a value its own setter refuses. A default-built record
            // is therefore not valid until a number is assigned.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondTextFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiSecondTextFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value is written once, under TextNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // Sends record numbers through the TextNumber check, so a value of 0 or below
                // throws here.
                this.TextNumber = value;
            }
            get {
                return textNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents second text number for YAP-Digi device second texts file's record.
        /// Data type: int, value between 1 and 255, both inclusive.
        /// </summary>
        public int TextNumber {
            // Only values of 1 and above pass this check. There is no upper limit in this check.
            set {
                if (value > 0)
                    textNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNumber");
            }
            get {
                return textNumber;
            }
        }

        /// <summary>
        /// Property that represents list of names (in all supported languages) for YAP-Digi device second text file's record.
        /// Data type: sequence of YAP-Digi proprietary strings, each 1 to 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public List<YapDigiDeviceString> TextNames {
            // The list is kept by reference and not copied. An empty list is accepted; only null
            // throws.
            set {
                if (value != null)
                    textNames = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNames");
            }
            get {
                return textNames;
            }
        }
        #endregion

        /// <summary>
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            // The field is assigned directly because TextNumber would reject 0.
            textNumber = 0;
            textNames = new List<YapDigiDeviceString>();
        }
    }
}
