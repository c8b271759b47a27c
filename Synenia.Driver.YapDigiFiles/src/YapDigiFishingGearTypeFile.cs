using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Linq;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Fishing gear type record. The gear type number is the record number and must be positive
    /// once set through the property; the name must not be null.
    /// </summary>
    [Serializable]
    public class YapDigiFishingGearTypeFile
        : YapDigiAbstractFile
    {
        #region Constructors

        public YapDigiFishingGearTypeFile()
            : base()
        {
            // Reset gives a non-null empty name, so the default instance can be read without a
            // null check.
            Reset();
        }

        /// <summary>
        /// Reset is not called, so the name stays null unless the base constructor sets it.
        /// </summary>
        public YapDigiFishingGearTypeFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiFishingGearTypeFile(Int32 recordNumber, Boolean flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Reset is not called; the number is assigned before the name, so an exception for a null
        /// name carries the new record number.
        /// </summary>
        public YapDigiFishingGearTypeFile(Int32 fishingGearTypeNumber, YapDigiDeviceString fishingGearTypeName)
            : base()
        {
            FishingGearTypeNumber = fishingGearTypeNumber;
            FishingGearTypeName = fishingGearTypeName;
        }

        #endregion
 
        #region Properties

        /// <summary>
        /// Resets all data from this object instance to default values.
        /// </summary>
        public override void Reset()
        {
            // Field writes bypass the setters; 0 and an empty name are the unset state the setters
            // would not accept.
            _fishingGearTypeNumber = 0;
            _fishingGearTypeName = new YapDigiDeviceString();
        }

        /// <summary>
        /// Returns the record number for this object. This record number is used by Digi in their file to lookup their records.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                return _fishingGearTypeNumber;
            }

            protected set
            {
                // Uses the validating setter, so a record number of zero or below throws.
                FishingGearTypeNumber = value;
            }
        }

        /// <summary>
        /// Holds the value for Fishing Gear Code.
        /// </summary>
        private Int32 _fishingGearTypeNumber;

        /// <summary>
        /// This number identifies a specific fishing gear.
        /// </summary>
        /// <value>Must be between 0 and 99999999. Conforms to a Power Pack File definition of UINT32.</value>
        public Int32 FishingGearTypeNumber
        {
            get
            {
                return _fishingGearTypeNumber;
            }

            set
            {
                // Only values above zero pass, so 0 is rejected despite the documented range, and
                // there is no upper check.
                if (value > 0)
                {
                    _fishingGearTypeNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingGearTypeNumber");
                }
            }
        }

        /// <summary>
        /// Holds the value for Fishing Gear Name.
        /// </summary>
        private YapDigiDeviceString _fishingGearTypeName;
        
        /// <summary>
        /// Fishing gear name. Could be as simple as a number. i.e. Gear 7
        /// </summary>
        /// <value>Conforms to a Power Pack File definition of DeviceString (ASCII 0 to 127).</value>
        public YapDigiDeviceString FishingGearTypeName
        {
            get
            {
                return _fishingGearTypeName;
            }

            set
            {
                // Rejects null; an empty device string is still accepted.
                if (value != null)
                {
                    _fishingGearTypeName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingGearTypeName");
                }
            }
        }

        #endregion
    }
}
