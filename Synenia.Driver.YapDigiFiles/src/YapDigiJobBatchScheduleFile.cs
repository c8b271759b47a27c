/*
 * Describes one job batch schedule record. Its record number is its batch number. All properties
 * are plain settable values. The Range attributes only state limits and are checked only when a
 * DataAnnotations validator runs on the object. Setting a property never checks them.
 */
namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Synenia.Driver.YapDigiFiles.Enums;

    [Serializable]
    public class YapDigiJobBatchScheduleFile : YapDigiAbstractFile
    {
        public YapDigiJobBatchScheduleFile()
        {
        }

        public YapDigiJobBatchScheduleFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Batch number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return this.BatchNumber; }
            // Setting the record number writes BatchNumber, so the two always hold the same value.
            // No range check runs on this path.
            protected set { this.BatchNumber = value; }
        }

        /// <summary>
        /// Validation allows 1 to 999999. A new instance starts at 0, so it fails validation until
        /// a batch number is assigned.
        /// </summary>
        [Range(1, 999999)]
        public int BatchNumber { get; set; }

        [Range(1, 999999)]
        public int JobNumber { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Package counts may be zero, unlike the batch and job numbers.
        /// </summary>
        [Range(0, 999999)]
        public int NumberReservedPackage { get; set; }

        [Range(0, 999999)]
        public int NumberCompletedPackage { get; set; }

        public YapDpsBatchStatus BatchStatus { get; set; }

        public YapDpsJobStatus JobStatus { get; set; }

        public int PluNumber { get; set; }

        /// <summary>
        /// Validation allows only a single digit, 0 to 9.
        /// </summary>
        [Range(0, 9)]
        public int SubCodeNumber { get; set; }

        public int ShopCode { get; set; }

        public bool Weighted { get; set; }

        public int UnitPrice { get; set; }

        public YapQuantitySymbolTypes QuantitySymbolType { get; set; }

        public int Quantity { get; set; }

        public YapDpsFlagForReserve FlagForReserve { get; set; }

        public int NumberOfReservedTargetWeight { get; set; }

        public int NumberOfCompletedTargetWeight { get; set; }

        public int AdvertisingNumber { get; set; }

        public int PlaceOfOrigin { get; set; }

        public int MaxWeight { get; set; }

        public int MinWeight { get; set; }

        public int LabelSizeNumber { get; set; }
    }
}
