/*
 * Models a PLU 4 record of electronic label settings, keyed by Plu4Number. Each validated integer
 * property stores into its own private field only when the value passes its check. Otherwise it
 * throws YapDigiFileInvalidFieldValueException and leaves the old value in place. Plu4Number must
 * lie between 0 and 999996. The label address, format, three image numbers, both temperature
 * limits and the second price base accept any value of zero or more. ElabelCommodity and the
 * boolean flags are unchecked automatic properties.
 */
namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using Synenia.Driver.YapDigiFiles.Exceptions;

    /// <summary>
    /// This class represents a PLU 4 file that can be managed by a YapDigiFileCollection. 
    /// </summary>
    [Serializable]
    public class YapDigiPlu4File : YapDigiAbstractFile
    {
        /// <summary>
        /// The default 0 passes the 0 to 999996 check, so a new record already holds a valid
        /// number, unlike the PLU types that require greater than zero.
        /// </summary>
        private int _plu4Number;
        private int _elabelAddress;
        private int _elabelFormat;
        private int _elabelImage1;
        private int _elabelImage2;
        private int _elabelImage3;
        /// <summary>
        /// Both temperature limits start at 0. Negatives are rejected, so they never drop below 0.
        /// </summary>
        private int _elabelMinTemperature;
        private int _elabelMaxTemperature;
        private int _secondPriceBase;

        /// <summary>
        /// Starts as an empty string rather than null, so readers get text even when nothing was
        /// assigned.
        /// </summary>
        public string ElabelCommodity { get; set; } = "";

        /// <summary>
        /// Default Constructor
        /// <see cref="YapDigiPlu4File" />
        /// </summary>
        public YapDigiPlu4File()
        {
        }

        public YapDigiPlu4File(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Record number is set to plu number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return Plu4Number; }
            // Routes through Plu4Number, so record numbers set here get the same range check.
            protected set { Plu4Number = value; }
        }

        /// <summary>
        /// PLU Number is 0-999996
        /// </summary>
        public int Plu4Number
        {
            get
            {
                return _plu4Number;
            }
            set
            {
                // Both bounds are exclusive: -1 and 999997 fail, while 0 and 999996 pass.
                if ((value > -1) && (value < 999997))
                {
                    _plu4Number = value;
                }
                else
                {
                    // RecordNumber still returns the previous number here, so the exception names
                    // the old record, not the rejected value.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Plu4Number");
                }
            }
        }

        public int ElabelAddress
        {
            get
            {
                return _elabelAddress;
            }
            set
            {
                // The test value > -1 means zero and up. For example, 0 is kept and -1 throws.
                if (value > -1)
                {
                    _elabelAddress = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelAddress");
                }
            }
        }

        public int ElabelFormat
        {
            get
            {
                return _elabelFormat;
            }
            set
            {
                // Any non-negative format number is accepted. This setter sets no upper limit.
                if (value > -1)
                {
                    _elabelFormat = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelFormat");
                }
            }
        }

        public int ElabelImage1
        {
            get
            {
                return _elabelImage1;
            }
            set
            {
                // Each of the three image numbers follows the same rule: zero or more is kept, and
                // a negative throws.
                if (value > -1)
                {
                    _elabelImage1 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelImage1");
                }
            }
        }

        public int ElabelImage2
        {
            get
            {
                return _elabelImage2;
            }
            set
            {
                if (value > -1)
                {
                    _elabelImage2 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelImage2");
                }
            }
        }

        public int ElabelImage3
        {
            get
            {
                return _elabelImage3;
            }
            set
            {
                if (value > -1)
                {
                    _elabelImage3 = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelImage3");
                }
            }
        }

        public int ElabelMinTemperature
        {
            get
            {
                return _elabelMinTemperature;
            }
            set
            {
                // Any value below zero throws, so a setting of -5 fails and the old minimum stays.
                if (value > -1)
                {
                    _elabelMinTemperature = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelMinTemperature");
                }
            }
        }

        public int ElabelMaxTemperature
        {
            get
            {
                return _elabelMaxTemperature;
            }
            set
            {
                // Checked on its own: a maximum lower than the current minimum is still accepted,
                // because nothing here compares the two limits.
                if (value > -1)
                {
                    _elabelMaxTemperature = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ElabelMaxTemperature");
                }
            }
        }

        public bool UpdateElabel { get; set; }

        public int SecondPriceBase
        {
            get
            {
                return _secondPriceBase;
            }
            set
            {
                // Same non-negative rule as the label fields. A zero base is allowed.
                if (value > -1)
                {
                    _secondPriceBase = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SecondPriceBase");
                }
            }
        }

        public bool TempMonitoring { get; set; }

        public bool Maintenance { get; set; }
    }
}
