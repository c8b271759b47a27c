/*
 * Holds one electronic shelf tag record as plain settable properties. RecordNumber, the key
 * declared by YapDigiAbstractFile, reads and writes TagId, so the two always hold the same value.
 * RecordNumber is marked XmlIgnore, so in XML the key travels only as TagId.
 */
using System;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// An electronic shelf tag record: the tag, the PLUs and formats it shows, its base station,
    /// battery and sensitivity, and its status flags.
    /// </summary>
    [Serializable]
    public class YapDigiTagInfoFile : YapDigiAbstractFile
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one sets nothing of its
        /// own.
        /// </summary>
        public YapDigiTagInfoFile() { }

        /// <summary>
        /// Passes both arguments unchanged to the base constructor.
        /// </summary>
        public YapDigiTagInfoFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the tag id.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return TagId; }
            // Writing RecordNumber overwrites TagId, and writing TagId changes what RecordNumber
            // returns.
            protected set { TagId = value; }
        }

        public int TagId { get; set; }

        public string TagName { get; set; }

        public int TagType { get; set; }

        public int PluNumber { get; set; }

        public int TraceabilityNumber { get; set; }

        public int HasMultiplePlu { get; set; }

        public int TagFormat { get; set; }

        public int ColorTagFormat { get; set; }

        public int DiscountTagFormat { get; set; }

        public int ColorDiscountTagFormat { get; set; }

        /// <summary>
        /// PluNumber1 to PluNumber5 are five separate slots; nothing here checks them against
        /// HasMultiplePlu or against each other.
        /// </summary>
        public int PluNumber1 { get; set; }

        public int PluNumber2 { get; set; }

        public int PluNumber3 { get; set; }

        public int PluNumber4 { get; set; }

        public int PluNumber5 { get; set; }

        public int BaseStationId { get; set; }

        public int Sensitivity { get; set; }

        public int BateryLevel { get; set; }

        public int BateryStatus { get; set; }

        public int SensitivityUpperLimit { get; set; }

        public bool StatusOutOfService { get; set; }

        public bool StatusChecksumVerification { get; set; }

        public bool StatusEnabled { get; set; }

        public bool StatusEnableHiTouch { get; set; }

        public bool StatusHiTouchAutoInit { get; set; }
    }
}
