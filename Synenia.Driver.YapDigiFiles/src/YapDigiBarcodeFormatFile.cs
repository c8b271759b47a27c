using System;
using Synenia.Driver.YapDigiFiles.Enums;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap digilabel 2600 barcode format file represented as a managed class.
    /// </summary>
    [Serializable]
    public class YapDigiBarcodeFormatFile : YapDigiAbstractFile
    {

        private int barcodeNumber;
        private YapBarcodeTypes barcodeType;
        private YapDigiDeviceString barcodeName;
        private List<YapDigiBarcodeField> barcodeFields;

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiBarcodeFormatFile"/> class.
        /// </summary>
        public YapDigiBarcodeFormatFile()
            : base()
        {
            // Reset leaves barcodeNumber at 0, which the BarcodeNumber setter would refuse, so a
            // default-constructed record has a record number of 0 until a positive number is
            // assigned.
            this.Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiBarcodeFormatFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">True if should be deleted on device</param>
		public YapDigiBarcodeFormatFile(int recordNumber, bool flagForDeleting)
			: base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiBarcodeFormatFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">True if should be deleted on device</param>
        /// <param name="isCorrupted">True if data is corrupted</param>
        public YapDigiBarcodeFormatFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiBarcodeFormatFile"/> class.
        /// </summary>
        /// <param name="barcodeNumber">Barcode number</param>
        /// <param name="barcodeType">Barcode type</param>
        /// <param name="barcodeName">Barcode name</param>
        public YapDigiBarcodeFormatFile(int barcodeNumber, YapBarcodeTypes barcodeType, YapDigiDeviceString barcodeName)
            : base()
        {
            // Goes through the property so a non-positive number throws before the object is used;
            // the exception reads RecordNumber, which is still 0 at this point.
            this.BarcodeNumber = barcodeNumber;
            // The type is stored directly because the BarcodeType setter has no check to run.
            this.barcodeType = barcodeType;
            this.BarcodeName = barcodeName;
            // This constructor never calls Reset, so the field list is created here to keep
            // BarcodeFields from starting out null.
            this.barcodeFields = new List<YapDigiBarcodeField>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiBarcodeFormatFile"/> class.
        /// </summary>
        /// <param name="barcodeNumber">Barcode number</param>
        /// <param name="barcodeType">Barcode type</param>
        /// <param name="barcodeName">Barcode Name</param>
        /// <param name="barcodeFields">Barcode fields</param>
        public YapDigiBarcodeFormatFile(int barcodeNumber, YapBarcodeTypes barcodeType, YapDigiDeviceString barcodeName, List<YapDigiBarcodeField> barcodeFields)
            : base()
        {
            this.BarcodeNumber = barcodeNumber;
            this.barcodeType = barcodeType;
            this.BarcodeName = barcodeName;
            // Goes through the property so a null list throws instead of being stored; the
            // caller's list is kept as the same instance, not copied.
            this.BarcodeFields = barcodeFields;
        }

        /// <summary>
        /// Gets or sets the file record number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                // The record number and the barcode number are one value, so changing either
                // changes both.
                return this.barcodeNumber;
            }
            protected set
            {
                // Routed through BarcodeNumber so a record number of zero or below is refused by
                // the same check.
                this.BarcodeNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets barcode number.
        /// </summary>
        public int BarcodeNumber
        {
            get
            {
                return this.barcodeNumber;
            }

            set
            {
                // Only numbers of 1 and above are accepted; zero is kept only as the reset state.
                if (value > 0)
                {
                    this.barcodeNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BarcodeNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets barcode type.
        /// </summary>
        public YapBarcodeTypes BarcodeType
        {
            get
            {
                return this.barcodeType;
            }

            set
            {
                this.barcodeType = value;
            }
        }

        /// <summary>
        /// Gets or sets barcode name.
        /// </summary>
        public YapDigiDeviceString BarcodeName
        {
            get
            {
                return this.barcodeName;
            }

            set
            {
                // Null is refused so the name is never missing when the record is sent or
                // serialized.
                if (value != null)
                {
                    this.barcodeName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BarcodeName");
                }
            }
        }

        /// <summary>
        /// Gets or sets barcode fields.
        /// </summary>
        public List<YapDigiBarcodeField> BarcodeFields
        {
            get
            {
                return this.barcodeFields;
            }

            // A null list is refused; to clear the fields, assign an empty list instead.
            set
            {
                if (value != null)
                {
                    this.barcodeFields = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BarcodeFields");
                }
            }
        }

        /// <summary>
        /// Resets barcode format file fields.
        /// </summary>
        /// <remarks>This method resets only barcode format file derived field values. Base class field values are not being reset.</remarks>
        public override void Reset()
        {
            // Fields are set directly because the property setters would throw on 0; base class
            // state is left as it was.
            this.barcodeNumber = 0;
            this.barcodeType = YapBarcodeTypes.EAN13;
            this.barcodeName = new YapDigiDeviceString();
            this.barcodeFields = new List<YapDigiBarcodeField>();
        }

        /// <summary>
        /// The symbology of the barcode (UPCA, RSS14, C128 …); BarcodeType holds its kind.
        /// </summary>
        public YapBarcodeTypes BarcodeFormatType { get; set; }
    }
}
