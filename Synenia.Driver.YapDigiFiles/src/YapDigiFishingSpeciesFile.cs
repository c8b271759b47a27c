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
    /// Fishing species record. The species number is the record number and must be positive once
    /// set through the property; the name must not be null.
    /// </summary>
    [Serializable]
    public class YapDigiFishingSpeciesFile
        : YapDigiAbstractFile
    {
        #region Constructors

        public YapDigiFishingSpeciesFile()
            : base()
        {
            // Reset gives a non-null empty name, so the default instance can be read without a
            // null check.
            Reset();
        }

        /// <summary>
        /// Reset is not called, so the name stays null unless the base constructor sets it.
        /// </summary>
        public YapDigiFishingSpeciesFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiFishingSpeciesFile(Int32 recordNumber, Boolean flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Reset is not called; the number is set before the name, so a null name throws after the
        /// number is already stored.
        /// </summary>
        public YapDigiFishingSpeciesFile(Int32 fishingSpecieNumber, YapDigiDeviceString fishingSpecieName)
            : base()
        {
            FishingSpecieNumber = fishingSpecieNumber;
            FishingSpecieName = fishingSpecieName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resets all data from this object instance to default values.
        /// </summary>
        public override void Reset()
        {
            // Direct assignment skips the checks that would reject 0 and null.
            _fishingSpecieNumber = 0;
            _fishingSpecieName = new YapDigiDeviceString();
        }

        /// <summary>
        /// Returns the record number for this object. This record number is used by Digi in their file to lookup their records.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                return _fishingSpecieNumber;
            }

            protected set
            {
                // Uses the validating setter, so a record number of zero or below throws.
                FishingSpecieNumber = value;
            }
        }

        /// <summary>
        /// Holds the value for Fishing Specie Code.
        /// </summary>
        private Int32 _fishingSpecieNumber;

        /// <summary>
        /// This number identifies a specific fishing specie.
        /// </summary>
        /// <value>Must be between 0 and 99999999. Conforms to a Power Pack File definition of UINT32.</value>
        public Int32 FishingSpecieNumber
        {
            get
            {
                return _fishingSpecieNumber;
            }

            set
            {
                // Zero or a negative value throws; the upper bound in the documentation is not
                // enforced.
                if (value > 0)
                {
                    _fishingSpecieNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingSpecieNumber");
                }
            }
        }

        /// <summary>
        /// Holds the value for Fishing Specie Name.
        /// </summary>
        private YapDigiDeviceString _fishingSpecieName;
        
        /// <summary>
        /// Fishing specie name. Could be as simple as a number. i.e. Specie 9
        /// </summary>
        /// <value>Conforms to a Power Pack File definition of DeviceString (ASCII 0 to 127).</value>
        public YapDigiDeviceString FishingSpecieName
        {
            get
            {
                return _fishingSpecieName;
            }

            set
            {
                // Null throws; an empty device string is accepted.
                if (value != null)
                {
                    _fishingSpecieName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FishingSpecieName");
                }
            }
        }

        #endregion
    }
}
