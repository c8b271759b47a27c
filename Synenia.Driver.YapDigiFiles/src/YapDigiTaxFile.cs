/*
 * Models a tax record that holds a positive tax number, a numeric value and a tax type.
 * Constructors run Reset before assigning the record number, since Reset zeroes the number. The
 * number always goes through the TaxNumber check, which throws for zero or negative input.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiTaxFile : YapDigiAbstractFile
    {
        private int _taxNumber;
        private double _taxValue;
        private YapTaxTypes _taxType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTaxFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTaxFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTaxFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// Reading RecordNumber returns the tax number, and setting it goes through TaxNumber, so
        /// the record key can never skip the positive check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _taxNumber; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { TaxNumber = value; } }

        public int TaxNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _taxNumber; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // For example, TaxNumber = -3 throws and keeps the previous number. The
                // parameterless constructor leaves the number at 0, a value this setter itself
                // refuses.
                if (value > 0) _taxNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TaxNumber");
            }
        }

        /// <summary>
        /// The value is stored without a range check, so negative numbers and NaN are accepted.
        /// </summary>
        public double TaxValue { [MethodImpl(MethodImplOptions.NoInlining)]get { return _taxValue; } [MethodImpl(MethodImplOptions.NoInlining)]set { _taxValue = value; } }

        public YapTaxTypes TaxType { [MethodImpl(MethodImplOptions.NoInlining)]get { return _taxType; } [MethodImpl(MethodImplOptions.NoInlining)]set { _taxType = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _taxNumber = 0;
            _taxValue = 0;
            // A reset record defaults to VAT rather than to an unset type.
            _taxType = YapTaxTypes.VAT;
        }
    }
}
