/*
 * Models a traceability category record: a positive category number with a device-string name. The
 * record-number constructors run Reset and then set the key through CategoryNumber, because Reset
 * zeroes it. A two-argument constructor chains to the parameterless one for defaults and then
 * assigns the number and the name. Zero or negative numbers and null names both throw
 * YapDigiFileInvalidFieldValueException.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiTraceabilityCategoryFile : YapDigiAbstractFile
    {
        private int _categoryNumber;
        private YapDigiDeviceString _categoryName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityCategoryFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityCategoryFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityCategoryFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// Because of this(), Reset has already set the number to 0 and the name to an empty device
        /// string before the body runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityCategoryFile(int categoryNumber, YapDigiDeviceString categoryName) : this()
        {
            // The number is assigned first, so a later null name is reported under this number.
            // For example, (7, null) throws naming record 7, while (-1, name) fails here naming
            // record 0.
            CategoryNumber = categoryNumber;
            CategoryName = categoryName;
        }

        /// <summary>
        /// Reading or writing RecordNumber uses the category number, and writes pass through
        /// CategoryNumber's positive check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _categoryNumber; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { CategoryNumber = value; } }

        public int CategoryNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _categoryNumber; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // The parameterless constructor leaves 0 here, a value this setter would refuse.
                if (value > 0) _categoryNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CategoryNumber");
            }
        }

        public YapDigiDeviceString CategoryName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _categoryName; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // A non-null name replaces the stored reference without copying; null throws and
                // keeps the current name.
                if (value != null) _categoryName = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CategoryName");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _categoryNumber = 0;
            // A new empty name object is created on each Reset, so the name is never null.
            _categoryName = new YapDigiDeviceString();
        }
    }
}
