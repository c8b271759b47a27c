using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiCuttingHallFile :
        YapDigiAbstractFile
    {
        #region Private members

        /// <summary>
        /// Cutting hall number
        /// </summary>
        private int number;

        /// <summary>
        /// Number of linked cutting hall country file number
        /// </summary>
        private int countryNumber;

        /// <summary>
        /// Cutting hall name
        /// </summary>
        private YapDigiDeviceString name;

        #endregion /Private members

        #region Constructors

        /// <summary>
        /// Parameter-free constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCuttingHallFile()
        {
            // Reset leaves number 0, linked country 0 and an empty device name. The hall number is
            // invalid until it is set.
            Reset();
        }

        /// <summary>
        /// Record number constructor
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the record has a delete flag set</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCuttingHallFile(int recordNumber, 
                                      bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// File's record number and state constructor.
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the file has a delete flag set</param>
        /// <param name="isCorrupted">Specify whether the file is corrupted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCuttingHallFile(int recordNumber,
                                      bool flagForDeleting,
                                      bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) { }

        /// <summary>
        /// Elements' values constructor
        /// </summary>
        /// <param name="cuttingHallNumber">Cutting hall number</param>
        /// <param name="linkedCuttingHallCountry">The cutting hall country number to link with</param>
        /// <param name="cuttingHallName">The cutting hall name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCuttingHallFile(int cuttingHallNumber,
                                      int linkedCuttingHallCountry,
                                      YapDigiDeviceString cuttingHallName)
        {
            // Assignment order matters. If the hall number throws, neither the country link nor
            // the name is assigned.
            CuttingHallNumber = cuttingHallNumber;
            // A linked country of 0 is accepted while the hall's own number must be at least 1. A
            // negative value throws, and the exception reports the hall number already assigned.
            LinkedCuttingHallCountry = linkedCuttingHallCountry;
            // A null name throws here, after both numbers have been stored.
            CuttingHallName = cuttingHallName;
        }

        #endregion /Constructors

        #region Public interface

        /// <summary>
        /// RecordNumber is left out of XML serialization because it is the same field as
        /// CuttingHallNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The record number is always the cutting hall number.
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // Setting the record number goes through the CuttingHallNumber check, so 0 or a
                // negative value throws.
                CuttingHallNumber = value;
            }
        }

        /// <summary>
        /// Get or set cutting hall number by underlying variable
        /// </summary>
        public int CuttingHallNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only numbers from 1 upward are stored. For example, 0 throws and 1 is kept.
                if (value > 0)
                {
                    number = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CuttingHallNumber");
                }
            }
        }

        /// <summary>
        /// Get or set cutting hall linked country number by underlying variable
        /// </summary>
        public int LinkedCuttingHallCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return countryNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The lowest allowed value is 0, which is also the value Reset assigns. For
                // example, -1 throws and 0 is kept.
                if (value > -1)
                {
                    countryNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "LinkedCuttingHallCountry");
                }
            }
        }

        /// <summary>
        /// Get or set cutting hall name by underlying variable
        /// </summary>
        public YapDigiDeviceString CuttingHallName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null name throws. An empty device string is accepted.
                if (value != null)
                {
                    name = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CuttingHallName");
                }
            }
        }

        /// <summary>
        /// File fields reset function. Sets all of the file's variables to base defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // These fields are written directly because the hall number setter would reject the
            // default of 0.
            number = 0;
            countryNumber = 0;
            name = new YapDigiDeviceString();
        }

        #endregion /Public interface
    }
}
