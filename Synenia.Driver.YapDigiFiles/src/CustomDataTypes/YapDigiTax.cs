using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// One tax line of a receipt total: its index, tax type, number of taxed items, tax amount
    /// and the value before tax.
    /// </summary>
    [Serializable]
    public class YapDigiTax
    {
        public int TaxRecordIndex { get; set; }

        public int TaxType { get; set; }

        public int NumberOfTaxableItem { get; set; }

        public double AmountOfTax { get; set; }

        public double ValueBeforeTax { get; set; }
    }
}
