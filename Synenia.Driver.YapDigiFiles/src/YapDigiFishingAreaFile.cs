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
    /// Fishing area record. The area number is the record number and must be positive once set
    /// through the property; the name must not be null.
    /// </summary>
    [Serializable]
    public class YapDigiFishingAreaFile
        : YapDigiAbstractFile
    {
        #region Constructors

        public YapDigiFishingAreaFile()
            : base()
        {
            // Reset gives a non-null empty name, so the default instance can be read without a
            // null check.
            Reset();
        }

        /// <summary>
        /// Reset is not called, so the name stays null unless the base constructor sets it.
        /// </summary>
        public YapDigiFishingAreaFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiFishingAreaFile(Int32 recordNumber, Boolean flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Reset is not called; the number is set first, so a failure on the name reports the new
        /// area number in the exception.
        /// </summary>
        public YapDigiFishingAreaFile(Int32 fishingAreaNumber, YapDigiDeviceString fishingAreaName)
            : base()
        {
            FishingAreaNumber = fishingAreaNumber;
            FishingAreaName = fishingAreaName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resets all data from this object instance to default values.
        /// </summary>
        public override void Reset()
        {
            // Direct field writes skip the setters, which would reject both 0 and a null name.
            _fishingAreaNumber = 0;
            _fishingAreaName = new YapDigiDeviceString();
        }

        /// <summary>
        /// Returns the record number for this object. This record number is used by Digi in their file to lookup their records.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                return _fishingAreaNumber;
            }

            protected set
            {
                // Goes through FishingAreaNumber so a record number of zero or below throws.
                FishingAreaNumber = value;
            }
        }

        /// <summary>
        /// Holds the value for Fishing Area Code.
        /// </summary>
        private Int32 _fishingAreaNumber;

        /// <summary>
        /// This number identifies a specific fishing area.
        /// </summary>
        /// <value>Value is required must be between 0 and 99999999. Conforms to a Power Pack File definition of UINT32.</value>
        public Int32 FishingAreaNumber
        {
            get
            {
                return _fishingAreaNumber;
            }

            set
            {
                // Zero is rejected although the documented range starts at 0, and no upper limit
                // is enforced.
                if (value > 0)
                {
                    _fishingAreaNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingAreaNumber");
                }
            }
        }

        /// <summary>
        /// Holds the value for Fishing Area Name.
        /// </summary>
        private YapDigiDeviceString _fishingAreaName;
        
        /// <summary>
        /// Fishing area name. Could be as simple as a number. i.e. Area 55
        /// </summary>
        /// <value>Conforms to a Power Pack File definition of DeviceString (ASCII 0 to 127).</value>
        public YapDigiDeviceString FishingAreaName
        {
            get
            {
                return _fishingAreaName;
            }

            set
            {
                // Null is refused so that the name held is always an object once assigned; an
                // empty device string is still allowed.
                if (value != null)
                {
                    _fishingAreaName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingAreaName");
                }
            }
        }

        #endregion
    }
}
