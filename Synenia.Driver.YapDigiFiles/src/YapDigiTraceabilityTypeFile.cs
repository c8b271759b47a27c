using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A traceability type (origin type) record: its number and printed name.
    /// </summary>
    [Serializable]
    public class YapDigiTraceabilityTypeFile : YapDigiAbstractFile
    {
        public YapDigiTraceabilityTypeFile() { Reset(); }

        public YapDigiTraceabilityTypeFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the type number.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return TypeNumber; }
            protected set { TypeNumber = value; }
        }

        public int TypeNumber { get; set; }

        public YapDigiDeviceString TypeName { get; set; }

        public override void Reset()
        {
            TypeNumber = 0;
            TypeName = new YapDigiDeviceString();
        }
    }
}
