using System;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A pack total record: one packed item with its PLU, price, weight, barcode, discount,
    /// counters, operator and the sequence numbers of the sub, grand and whole grand totals.
    /// </summary>
    [Serializable]
    public class YapDigiTotalPackFile : YapDigiAbstractFile
    {
        public YapDigiTotalPackFile() { }

        public YapDigiTotalPackFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the PLU number.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return PluNumber; }
            protected set { PluNumber = value; }
        }

        public int PluNumber { get; set; }

        public int MachineNumber { get; set; }

        public int Price { get; set; }

        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        public int ShopNumber { get; set; }

        public int Section { get; set; }

        public string Barcode { get; set; }

        public int Discount { get; set; }

        public int DiscountUnitPrice { get; set; }

        public int TotalPackCount { get; set; }

        public int PackCounter { get; set; }

        public int Ingredient { get; set; }

        public int LabelCount { get; set; }

        public int PrintingType { get; set; }

        public int OperatorId { get; set; }

        public int ProductionNumber { get; set; }

        public int TestNumber { get; set; }

        public int VenderNumber { get; set; }

        public int OperatorNumber { get; set; }

        public int SequenceNumberSubTotal { get; set; }

        public int SequenceNumberGrandTotal { get; set; }

        public int SequenceNumberWholeGrandTotal { get; set; }
    }
}
