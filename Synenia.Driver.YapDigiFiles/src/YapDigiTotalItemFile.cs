/*
 * Holds one item total record of a PLU as int counters grouped by period: daily, accumulated,
 * current month, last month and month before last, each with a matching repack group. RecordNumber
 * is mapped onto PluNumber and kept out of XML, so PluNumber carries the key. No property checks
 * or relates its values, so any agreement between groups depends on the code that fills them.
 */
using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// An item total record of a PLU: the daily totals, the accumulated totals, those of this
    /// month, last month and the month before last, each also for repacked goods.
    /// </summary>
    [Serializable]
    public class YapDigiTotalItemFile : YapDigiAbstractFile
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it sets nothing itself.
        /// </summary>
        public YapDigiTotalItemFile() { }

        /// <summary>
        /// Passes the record number and delete flag unchanged to the base constructor.
        /// </summary>
        public YapDigiTotalItemFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the PLU number.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return PluNumber; }
            // Setting RecordNumber overwrites PluNumber.
            protected set { PluNumber = value; }
        }

        public int PluNumber { get; set; }

        public int MachineNumber { get; set; }

        public int GroupNumber { get; set; }

        public string Ean { get; set; }

        public YapBarcodeFormatTypes BarcodeType { get; set; }

        public int Price { get; set; }

        /// <summary>
        /// TotalWeight, TotalPrice and NumberOfTotalPackage form the daily group; the RePackDaily
        /// properties below are its repack counterpart.
        /// </summary>
        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        public int NumberOfTotalPackage { get; set; }

        public int ItemCategoryNumber { get; set; }

        public int RePackDailyTotalPackCount { get; set; }

        public int RePackDailyTotalPackWeight { get; set; }

        public int RePackDailyTotalPackAmount { get; set; }

        public int AccumPackCount { get; set; }

        public int AccumWeight { get; set; }

        public int AccumAmount { get; set; }

        public int RePackAccumPackCount { get; set; }

        public int RePackAccumPackWeight { get; set; }

        public int RePackAccumPackAmount { get; set; }

        public int AccumPackCountPerMonth { get; set; }

        public int AccumPackWeightPerMonth { get; set; }

        public int AccumPackAmountPerMonth { get; set; }

        public int RePackAccumPackCountPerMonth { get; set; }

        public int RePackAccumPackWeightPerMonth { get; set; }

        public int RePackAccumPackAmountPerMonth { get; set; }

        public int AccumPackCountLastMonth { get; set; }

        public int AccumWeightLastMonth { get; set; }

        public int AccumAmountLastMonth { get; set; }

        public int RePackAccumPackCountLastMonth { get; set; }

        public int RePackAccumPackWeightLastMonth { get; set; }

        public int RePackAccumPackAmountLastMonth { get; set; }

        /// <summary>
        /// This group lists amount, weight, then count, unlike the other groups, and its repack
        /// names below omit "Pack" before Weight and Amount; match names exactly when mapping
        /// fields.
        /// </summary>
        public int AccumAmountMonthBeforeLast { get; set; }

        public int AccumWeightMonthBeforeLast { get; set; }

        public int AccumPackCountMonthBeforeLast { get; set; }

        public int RePackAccumPackCountMonthBeforeLast { get; set; }

        public int RePackAccumWeightMonthBeforeLast { get; set; }

        public int RePackAccumAmountMonthBeforeLast { get; set; }
    }
}
