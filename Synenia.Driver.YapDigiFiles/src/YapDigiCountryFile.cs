using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Represents Digi's country file data
    /// </summary>
    [Serializable]
    public class YapDigiCountryFile :
        YapDigiAbstractFile
    {
        #region Private members

        /// <summary>
        /// Country number
        /// </summary>
        private int number;

        /// <summary>
        /// Country name
        /// </summary>
        private YapDigiDeviceString name;

        /// <summary>
        /// Country cool class number
        /// </summary>
        private int coolClassNumber;

        /// <summary>
        /// Country short code
        /// </summary>
        private string shortCode;

        #endregion /Private members

        #region Constructors

        /// <summary>
        /// Parameter-free constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCountryFile()
        {
            // Reset puts the record in its default state: number 0, an empty device name, cool
            // class 0 and an empty code. A number of 0 is below what CountryNumber accepts, so a
            // record built this way has no valid number until one is assigned.
            Reset();
        }

        /// <summary>
        /// Record number constructor
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the record has a delete flag set</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCountryFile(int recordNumber,
                                  bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// File's record number and state constructor.
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the file has a delete flag set</param>
        /// <param name="isCorrupted">Specify whether the file is corrupted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCountryFile(int recordNumber,
                                  bool flagForDeleting,
                                  bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) { }

        /// <summary>
        /// Elements' values constructor
        /// </summary>
        /// <param name="countryNumber">Country number</param>
        /// <param name="countryName">Country name</param>
        /// <param name="countryCode">Country code</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCountryFile(int countryNumber,
                                  YapDigiDeviceString countryName,
                                  string countryCode)
        {
            // Each value passes through its property setter, so a non-positive number or a null
            // name or code throws here. If CountryNumber throws, no later field is assigned.
            CountryNumber = countryNumber;
            CountryName = countryName;
            // Cool class number is not a constructor parameter, so it starts at 0, the lowest
            // value its setter accepts.
            coolClassNumber = 0;
            CountryCode = countryCode;
        }

        #endregion /Constructors

        #region Public interface

        /// <summary>
        /// RecordNumber is left out of XML serialization because it reads and writes the same field
        /// as CountryNumber. Serializing both would write the number twice.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // RecordNumber and CountryNumber share one field, so the record number is always
                // the country number.
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // Writing the record number goes through CountryNumber, so it is held to the same
                // rule: values of 0 or below throw.
                CountryNumber = value;
            }
        }

        /// <summary>
        /// Get or set a country number by underlying variable.
        /// </summary>
        public int CountryNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only numbers from 1 upward are stored. For example, 0 and -3 both throw, while 1
                // is kept.
                if (value > 0)
                {
                    number = value;
                }
                else
                {
                    // The exception reports RecordNumber as it stands before the assignment.
                    // During the values constructor that is still 0, the default of the int field.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CountryNumber");
                }
            }
        }

        /// <summary>
        /// Get or set a country name by underlying variable.
        /// </summary>
        public YapDigiDeviceString CountryName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null name throws. Reset assigns an empty device string, so a reset record
                // holds a non-null name.
                if (value != null)
                {
                    name = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CountryName");
                }
            }
        }

        /// <summary>
        /// Get or set a country cool class number by underlying variable.
        /// </summary>
        public int CountryCoolClassNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return coolClassNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the country number, 0 is accepted here. The smallest allowed value is 0,
                // and -1 or lower throws.
                if (value > -1)
                {
                    coolClassNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CountryCoolClassNumber");
                }
            }
        }

        /// <summary>
        /// Get or set a country code by underlying variable.
        /// </summary>
        public string CountryCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return shortCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only null is rejected. An empty string is accepted and is the value Reset
                // assigns.
                if (value != null)
                {
                    shortCode = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CountryCode");
                }
            }
        }

        /// <summary>
        /// File fields reset function. Sets all of the file's variables to base defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // These writes go to the fields directly rather than through the setters. A setter
            // would throw on the 0 number, which is below its minimum of 1.
            number = 0;
            name = new YapDigiDeviceString();
            coolClassNumber = 0;
            shortCode = string.Empty;
        }
        #endregion /Public interface
    }
}
