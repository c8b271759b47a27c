using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A weighing total record of a PLU: machine, group, barcode, price and the summed packages,
    /// weight, price and labels, with the packing date and shop.
    /// </summary>
    [Serializable]
    public class YapDigiTotalFile : YapDigiAbstractFile
    {
        public YapDigiTotalFile() { }

        public YapDigiTotalFile(int recordNumber, bool flagForDeleting)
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

        public int GroupNumber { get; set; }

        public string Ean { get; set; }

        public YapBarcodeFormatTypes BarcodeType { get; set; }

        public bool Weighted { get; set; }

        public int Price { get; set; }

        public int MarkDownValue { get; set; }

        public bool FlagForTypeOfTransaction { get; set; }

        public int TotalPackage { get; set; }

        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        public int TotalNumberOfLabel { get; set; }

        public DateTime PackedDate { get; set; }

        public int ShopNumber { get; set; }

        public int Cost { get; set; }

        public string AdvertisingMessage { get; set; }

        public int UnitOfQuantity { get; set; }

        public int TotalCost { get; set; }
    }
}
