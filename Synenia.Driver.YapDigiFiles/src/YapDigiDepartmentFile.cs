using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiDepartmentFile :
        YapDigiAbstractFile
    {
        #region Private members

        /// <summary>
        /// Department code
        /// </summary>
        private int number;

        /// <summary>
        /// Department name
        /// </summary>
        private YapDigiDeviceString name;

        /// <summary>
        /// Processed code type
        /// </summary>
        private YapCodeTypes codeType;

        #endregion /Private members
        #region Constructors

        /// <summary>
        /// Parameter-free constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDepartmentFile()
        {
            // Reset sets code 0, an empty device name and the ASCII code type. Code 0 is below
            // what DepartmentCode accepts.
            Reset();
        }

        /// <summary>
        /// Record number constructor
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the record has a delete flag set</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDepartmentFile(int recordNumber, 
                                     bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// File's record number and state constructor.
        /// </summary>
        /// <param name="recordNumber">File's record number</param>
        /// <param name="flagForDeleting">Specify whether the file has a delete flag set</param>
        /// <param name="isCorrupted">Specify whether the file is corrupted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDepartmentFile(int recordNumber, 
                                     bool flagForDeleting,
                                     bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted) { }

        /// <summary>
        /// Elements' values constructor
        /// </summary>
        /// <param name="departmentCode">Department code</param>
        /// <param name="departmentName">Department name</param>
        /// <param name="codeType">Code type to process</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDepartmentFile(int departmentCode,
                                     YapDigiDeviceString departmentName,
                                     YapCodeTypes codeType)
        {
            // The code is assigned first. If it is 0 or less, the setter throws and neither the
            // name nor the code type is assigned.
            DepartmentCode = departmentCode;
            DepartmentName = departmentName;
            // CodeType has no check, so any value of the enum type is stored, including values
            // cast from integers.
            CodeType = codeType;
        }

        #endregion /Constructors

        #region Public interface

        /// <summary>
        /// RecordNumber is left out of XML serialization because it is the same field as
        /// DepartmentCode.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The record number is always the department code.
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // Setting the record number goes through the DepartmentCode check, so 0 or a
                // negative value throws.
                DepartmentCode = value;
            }
        }

        /// <summary>
        /// Get or set department code by underlying variable
        /// </summary>
        public int DepartmentCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only codes from 1 upward are stored. For example, 0 throws and 1 is kept.
                if (value > 0)
                {
                    number = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "DepartmentCode");
                }
            }
        }

        /// <summary>
        /// Get or set department name by underlying variable
        /// </summary>
        public YapDigiDeviceString DepartmentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null name throws. Any non-null device string is stored.
                if (value != null)
                {
                    name = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "DepartmentName");
                }
            }
        }

        /// <summary>
        /// Get or set department code type by underlying variable
        /// </summary>
        public YapCodeTypes CodeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return codeType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is stored without a check, unlike the number and name setters.
                codeType = value;
            }
        }

        /// <summary>
        /// File fields reset function. Sets all of the file's variables to base defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // These fields are written directly because the code setter would throw on the default
            // 0. The code type goes back to ASCII, not to the enum's zero value.
            number = 0;
            name = new YapDigiDeviceString();
            codeType = YapCodeTypes.ASCII;
        }
        #endregion /Public interface
    }
}
