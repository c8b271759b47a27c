using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Linq;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Flexible barcode layout record. The barcode number is the record number. The Range
    /// attributes are checked only by DataAnnotations validation; the setters store any value.
    /// </summary>
    [Serializable]
    public class YapDigiFlexiBarcodeFile
        : YapDigiAbstractFile
    {
        #region Constructors

        public YapDigiFlexiBarcodeFile()
            : base()
        {
            // Reset leaves BarcodeNumber and ItemCodeDigitNumber at 0, outside their Range
            // attributes, so a freshly built instance fails validation until both are set.
            Reset();
        }

        /// <summary>
        /// Reset is not called, so the enum properties keep the value 0 of their types rather than
        /// the defaults Reset chooses.
        /// </summary>
        public YapDigiFlexiBarcodeFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiFlexiBarcodeFile(Int32 recordNumber, Boolean flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resets all data from this object instance to default values.
        /// </summary>
        public override void Reset()
        {
            // Plain auto-property, so 0 is stored with no exception, unlike the number fields of
            // the other record types.
            BarcodeNumber = 0;
            FlagType = YapFlexiBarcodeFlagTypes.NoFlag;
            ItemCodeDigitNumber = 0;
            ProgramData1DigitNumber = 0;
            ProgramData2DigitNumber = 0;
            // Both programs default to the weight data type and to no right shift.
            ProgramData1 = YapFlexiBarcodeProgramDataTypes.Weight;
            ProgramData2 = YapFlexiBarcodeProgramDataTypes.Weight;
            FlexiBarcodeDigitNumber = 0;
            ProgramData1Shift = YapFlexiBarcodeProgramDataShiftTypes.NoRightShift;
            ProgramData2Shift = YapFlexiBarcodeProgramDataShiftTypes.NoRightShift;
            CheckDigit = YapFlexiBarcodeCheckDigitTypes.MiddleCD;
        }

        /// <summary>
        /// Returns the record number for this object. This record number is used by Digi in their file to lookup their records.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                // The record number and BarcodeNumber share one storage, so changing either
                // changes both.
                return BarcodeNumber;
            }

            protected set
            {
                // No check runs here, so a record number of zero or below is stored as it is.
                BarcodeNumber = value;
            }
        }

        /// <summary>
        /// This field identifies the barcode type.
        /// </summary>
        /// <value>Value is required and must be between 1 and 2147483647. Conforms to a Power Pack File definition of UINT32.</value>
        [Range(1, Int32.MaxValue)]
        public Int32 BarcodeNumber { get; set; }

        /// <summary>
        /// This code identifies which flags are used in barcode.
        /// </summary>
        /// <value>Always to be set to value 0.</value>
        public YapFlexiBarcodeFlagTypes FlagType { get; set; }

        /// <summary>
        /// This field identifies item code digit number.
        /// </summary>
        /// <value>Value is required and must be between 1 and 99. Conforms to a Power Pack File definition of UINT8.</value>
        [Range(1, 99)]
        public Int32 ItemCodeDigitNumber { get; set; }

        /// <summary>
        /// This field identifies data digit number in first program.
        /// </summary>
        /// <value>Value is required and must be between 0 and 9. Conforms to a Power Pack File definition of UINT8.</value>
        [Range(0, 9)]
        public Int32 ProgramData1DigitNumber { get; set; }

        /// <summary>
        /// This field identifies data digit number in second program.
        /// </summary>
        /// <value>Value is required and must be between 0 and 9. Conforms to a Power Pack File definition of UINT8.</value>
        [Range(0, 9)]
        public Int32 ProgramData2DigitNumber { get; set; }

        /// <summary>
        /// This field identifies data type in program 1.
        /// </summary>
        /// <value>Value is required and must be between 0 and 6. Conforms to a Power Pack File definition of UINT8.</value>
        public YapFlexiBarcodeProgramDataTypes ProgramData1 { get; set; }

        /// <summary>
        /// This field identifies data type in program 2.
        /// </summary>
        /// <value>Value is required and must be between 0 and 6. Conforms to a Power Pack File definition of UINT8.</value>
        public YapFlexiBarcodeProgramDataTypes ProgramData2 { get; set; }

        /// <summary>
        /// This field identifies flexible barcode length.
        /// </summary>
        /// <value>Value is required and must be between 0 and 9. Conforms to a Power Pack File definition of UINT8.</value>
        [Range(0, 9)]
        public Int32 FlexiBarcodeDigitNumber { get; set; }

        /// <summary>
        /// This field identifies check digit type.
        /// </summary>
        /// <value>Value is required and must be between 0 and 7. Conforms to a Power Pack File definition of UINT8.</value>
        public YapFlexiBarcodeCheckDigitTypes CheckDigit { get; set; }

        /// <summary>
        /// This field identifies data shift type in program 1.
        /// </summary>
        /// <value>Value is required and must be between 0 and 5. Conforms to a Power Pack File definition of UINT8.</value>
        public YapFlexiBarcodeProgramDataShiftTypes ProgramData1Shift { get; set; }

        /// <summary>
        /// This field identifies data shift type in program 2.
        /// </summary>
        /// <value>Value is required and must be between 0 and 5. Conforms to a Power Pack File definition of UINT8.</value>
        public YapFlexiBarcodeProgramDataShiftTypes ProgramData2Shift { get; set; }

        #endregion

        public bool FlagOfLastCheckDigit { get; set; }

        public bool FlagOfIndiaCode128 { get; set; }
    }
}
