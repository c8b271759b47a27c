/*
 * Models a system record keyed by a positive code and carrying a date-time. Each record-number
 * constructor lets Reset clear the fields first and then assigns the key, because Reset puts the
 * code back to 0. Routing the key through SystemCode makes a zero or negative number throw
 * YapDigiFileInvalidFieldValueException.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiSystemFile : YapDigiAbstractFile
    {
        private int _systemCode;
        private DateTime _systemDateTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSystemFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSystemFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSystemFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// The base type's record key is read from the code and written through SystemCode, so both
        /// names share one value and one check; XmlIgnore keeps that value from appearing a second
        /// time in XML output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _systemCode; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { SystemCode = value; } }

        public int SystemCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _systemCode; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Only values above zero are stored. A rejected value leaves the old code in
                // place, and the exception reports that old code, so a failure right after Reset
                // reports record 0.
                if (value > 0) _systemCode = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SystemCode");
            }
        }

        public DateTime SystemDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get { return _systemDateTime; } [MethodImpl(MethodImplOptions.NoInlining)]set { _systemDateTime = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _systemCode = 0;
            // Reset takes the local time at the moment it runs, so each constructor leaves the
            // object stamped with its creation time.
            _systemDateTime = DateTime.Now;
        }
    }
}
