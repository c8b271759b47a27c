/*
 * Models a traceability breed record: a positive breed number with a device-string name. Besides
 * the record-number constructors, which run Reset before assigning the key, a two-argument
 * constructor builds a complete record. It chains to the parameterless constructor for defaults
 * and then sets both fields through their checked setters. Zero or negative numbers and null names
 * throw YapDigiFileInvalidFieldValueException.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiTraceabilityBreedFile : YapDigiAbstractFile
    {
        private int _breedNumber;
        private YapDigiDeviceString _breedName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityBreedFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityBreedFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityBreedFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// Chaining to this() runs Reset first, so the name starts as an empty device string until
        /// it is replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTraceabilityBreedFile(int breedNumber, YapDigiDeviceString breedName) : this()
        {
            // The number is set before the name, so a null name gets reported under the new
            // number. For example, (5, null) throws naming record 5, while (0, name) throws at
            // this line naming record 0.
            BreedNumber = breedNumber;
            BreedName = breedName;
        }

        /// <summary>
        /// RecordNumber is the breed number under the base type's name, and its setter goes through
        /// BreedNumber's check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _breedNumber; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { BreedNumber = value; } }

        public int BreedNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _breedNumber; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // A refused value leaves the previous number unchanged.
                if (value > 0) _breedNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BreedNumber");
            }
        }

        public YapDigiDeviceString BreedName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _breedName; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // The name is stored by reference, and null is refused, so BreedName is never
                // null.
                if (value != null) _breedName = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BreedName");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _breedNumber = 0;
            // Reset gives the record a new empty name object rather than null, which keeps the
            // non-null rule true from construction onward.
            _breedName = new YapDigiDeviceString();
        }
    }
}
