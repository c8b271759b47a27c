using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles {
    /// <summary>
    /// This class represents shop names file.
    /// </summary>
    [Serializable]
    public class YapDigiShopNameFile : YapDigiAbstractFile {

        /// <summary>
        /// Private field. This field is holder for ShopNumber.
        /// </summary>
        private int shopNumber;

        /// <summary>
        /// Private field. This field is holder for ShopLabelNumber.
        /// </summary>
        private YapLabelTypes shopLabelNumber;

        /// <summary>
        /// Private field. This field is holder for Names.
        /// </summary>
        private List<YapDigiDeviceString> names;

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiShopNameFile() {
            // Reset sets ShopLabelNumber to Unknown and Names to an empty list. ShopNumber is set
            // to 0, which is a legal shop number here.
            Reset();
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiShopNameFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) {
        }

        /// <summary>
        /// Overloaded constructor for instantiate abstract YAP-Digi file object.
        /// </summary>
        public YapDigiShopNameFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) {
        }

        #region Implementation of abstract methods.
        /// <summary>
        /// Left out of XML so the value appears once, under ShopNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber {
            protected set {
                // A record number below 0 throws through the ShopNumber check. Unlike most record
                // types here, 0 is allowed.
                this.ShopNumber = value;
            }
            get {
                return shopNumber;
            }
        }
        #endregion

        #region Conceptual structure of data record defined by YAP-Digi devices specification.
        /// <summary>
        /// Property that represents shop number for YAP-Digi device shop name file's record.
        /// Data type: int, value between 0 and 65535, both inclusive.
        /// </summary>
        public int ShopNumber {
            set {
                // A value greater than -1 means 0 and above pass. There is no upper limit in this
                // check.
                if (value > -1)
                    shopNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ShopNumber");
            }
            get {
                return shopNumber;
            }
        }

        /// <summary>
        /// Property that represents shop label number for YAP-Digi device shop name file's record.
        /// Data type: YapLabelTypes.
        /// </summary>
        public YapLabelTypes ShopLabelNumber {
            // Any value is accepted without a check, including values cast into YapLabelTypes that
            // are not named members.
            set {
                shopLabelNumber = value;
            }
            get {
                return shopLabelNumber;
            }
        }

        /// <summary>
        /// Property that represents shop name for YAP-Digi device shop name file's record.
        /// Data type: list of YAP-Digi proprietary strings, each 1 - 30 characters (readable and not readable characters).
        /// Types of YAP-Digi proprietary strings: YesNo,Text_4_6,ShopText_1_4,Text_1_4,Text_5_6.
        /// </summary>
        public List<YapDigiDeviceString> Names {
            // The list is kept by reference. An empty list is accepted; only null throws.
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
        /// Abstract member method for resetting all properties of each YAP-Digi file object to default state.
        /// </summary>
        public override void Reset() {
            shopNumber = 0;
            // Unknown marks a label that has not been set yet.
            shopLabelNumber = YapLabelTypes.Unknown;
            names = new List<YapDigiDeviceString>();
        }
        #endregion
    }
}
