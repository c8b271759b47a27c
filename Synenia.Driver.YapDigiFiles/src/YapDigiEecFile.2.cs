namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Exceptions;

    /// <summary>
    /// This class represents a EEC file that can be managed by a YapDigiFileCollection.
    /// A EEC file contains the mapping of a record numer to a country name.
    /// </summary>
    [Serializable]
    public class YapDigiEecFile : YapDigiAbstractFile
    {
        /// <summary>
        /// This field is both the EEC number and the record number, so the two can never differ.
        /// </summary>
        private int _eecNumber;
        /// <summary>
        /// Starts as an empty device string so CountryName never returns null, even before it is
        /// set.
        /// </summary>
        private YapDigiDeviceString _countryName = new YapDigiDeviceString();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public YapDigiEecFile()
        {
        }

        /// <summary>
        /// The base constructor sets RecordNumber through the override, which routes into the
        /// EECNumber check, so a record number of zero or less throws here.
        /// </summary>
        public YapDigiEecFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Init EEC number and country name
        /// </summary>
        public YapDigiEecFile(int eecNumber, YapDigiDeviceString countryName)
        {
            // The setters run in this order, so a bad EEC number throws before the country name is
            // checked.
            this.EECNumber = eecNumber;
            this.CountryName = countryName;
        }

        /// <summary>
        /// Record number is set to EEC number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return _eecNumber; }
            // Routed through EECNumber so the positive-number rule also covers record numbers.
            protected set { this.EECNumber = value; }
        }

        public int EECNumber
        {
            get
            {
                return _eecNumber;
            }
            set
            {
                // Only values of 1 or more are accepted; 0 and negatives throw.
                if (value > 0)
                {
                    this._eecNumber = value;
                }
                else
                {
                    // RecordNumber reads the current field, so the exception reports the old
                    // value, not the rejected one.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "EECNumber");
                }
            }
        }

        public YapDigiDeviceString CountryName
        {
            get
            {
                return _countryName;
            }
            set
            {
                // Null is rejected, so callers can read CountryName without a null check.
                if (value != null)
                {
                    this._countryName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CountryName");
                }
            }
        }
    }
}
