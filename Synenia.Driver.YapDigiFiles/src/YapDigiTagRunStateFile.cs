using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// The update state of an electronic shelf tag: the pending request, the result of the last
    /// update, its time, and the update counters.
    /// </summary>
    [Serializable]
    public class YapDigiTagRunStateFile : YapDigiAbstractFile
    {
        public YapDigiTagRunStateFile() { }

        public YapDigiTagRunStateFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the tag id.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return TagId; }
            protected set { TagId = value; }
        }

        public int TagId { get; set; }

        public YapTagRunStateRequestStatusTypes RequestStatus { get; set; }

        public YapTagRunStateUpdateStatusTypes UpdateStatus { get; set; }

        public int Checksum { get; set; }

        public int NumberOfRetry { get; set; }

        public DateTime UpdateDateTime { get; set; }

        public int TotalUpdate { get; set; }

        public int TotalSuccessUpdate { get; set; }

        public int TotalFailUpdate { get; set; }

        public int TotalChecksumFailUpdate { get; set; }
    }
}
