using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap di/giteway P.O.S. EEC location number and country name file
    /// </summary>
    [Serializable]
    public class YapDigiEECFile : YapDigiAbstractFile
    {
        #region Private fields

        private int eecNumber;

        private YapDigiDeviceString countryName;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Credo a new 'Yap di/giteway' EEC location file
        /// </summary>
        public YapDigiEECFile() : base()
        {
            // Reset writes the fields directly because the validating setters would reject the
            // zero number used as the empty default.
            this.Reset();
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' EEC location file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiEECFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' EEC location file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiEECFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' EEC location file
        /// </summary>
        /// <param name="eecNumber"></param>
        /// <param name="countryName"></param>
        public YapDigiEECFile(int eecNumber, YapDigiDeviceString countryName)
        {
            // Both values go through the validating setters, so a number below 1 or a null name
            // throws here.
            this.EECNumber = eecNumber;
            this.CountryName = countryName;
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets the EEC file RecordNumber
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber { get { return this.eecNumber; } protected set { this.EECNumber = value; } }

        /// <summary>
        /// Gets / sets the EEC file EECNumber
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the EECNumber is invalid</exception>
        public int EECNumber
        {
            get
            {
                return eecNumber;
            }
            set
            {
                // Zero is reserved for a reset, unnumbered record, so only 1 and above is
                // accepted.
                if (value > 0)
                {
                    this.eecNumber = value;
                }
                else
                {
                    // The exception carries the record number held before this call, not the
                    // rejected value. For a fresh record that is 0.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "EECNumber");
                }
            }
        }

        /// <summary>
        /// Gets / sets the EEC file CountryName
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the CountryName is invalid</exception>
        public YapDigiDeviceString CountryName
        {
            get
            {
                return this.countryName;
            }
            set
            {
                // Any non-null device string is accepted, including an empty one.
                if (value != null)
                {
                    this.countryName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "CountryName");
                }
            }
        }

        #endregion Public properties

        #region Public methods
        
        /// <summary>
        /// Restores the unnumbered state: number 0, which no setter accepts, and an empty name
        /// rather than null, so CountryName is never null after a reset.
        /// </summary>
        public override void Reset()
        {
            this.eecNumber = 0;
            this.countryName = new YapDigiDeviceString();
        }

        #endregion Public methods
    }
}
