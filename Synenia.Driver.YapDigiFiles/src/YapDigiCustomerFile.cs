using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiCustomerFile :
        YapDigiAbstractFile
    {
        #region Private members

        /// <summary>
        /// Customer's number
        /// </summary>
        private int number;

        /// <summary>
        /// Customer's name
        /// </summary>
        private YapDigiDeviceString name;

        #endregion /Private members

        #region Constructors

        /// <summary>
        /// Parameter-free constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCustomerFile()
        {
            // Reset leaves the number at 0 and the name as an empty device string. The number
            // stays outside the range that CustomerNumber accepts until it is set.
            Reset();
        }

        /// <summary>
        /// Record number constructor
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the record has a delete flag set</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCustomerFile(int recordNumber,
                                   bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// File's record number and state constructor.
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the file has a delete flag set</param>
        /// <param name="isCorrupted">Specify whether the file is corrupted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCustomerFile(int recordNumber,
                                   bool flagForDeleting,
                                   bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) { }

        /// <summary>
        /// Elements' values constructor
        /// </summary>
        /// <param name="customerNumber">Customer number</param>
        /// <param name="customerName">Customer name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiCustomerFile(int customerNumber,
                                   YapDigiDeviceString customerName)
        {
            // The number is assigned first. If it is 0 or less, the setter throws before the name
            // is checked, and neither field is assigned.
            CustomerNumber = customerNumber;
            // A null name throws here. The exception carries the customer number that was just
            // assigned.
            CustomerName = customerName;
        }

        #endregion /Constructors

        #region Public interface

        /// <summary>
        /// RecordNumber is left out of XML serialization because it is the same value as
        /// CustomerNumber, which is serialized.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The record number and the customer number are one field.
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // Setting the record number goes through the CustomerNumber check, so 0 or a
                // negative value throws.
                CustomerNumber = value;
            }
        }

        /// <summary>
        /// Get or set a customer number by underlying variable
        /// </summary>
        public int CustomerNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only numbers from 1 upward are kept. For example, 0 throws and 1 is stored.
                if (value > 0)
                {
                    number = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CustomerNumber");
                }
            }
        }

        /// <summary>
        /// Get or set customer name by underlying variable
        /// </summary>
        public YapDigiDeviceString CustomerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null name throws. Any non-null device string is stored as given.
                if (value != null)
                {
                    name = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "CustomerName");
                }
            }
        }

        /// <summary>
        /// File fields reset function. Sets all of the file's variables to base defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // These fields are written directly because the setter would reject the default number
            // 0.
            number = 0;
            name = new YapDigiDeviceString();
        }

        #endregion /Public interface
    }
}
