namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using Synenia.Driver.YapDigiFiles.Exceptions;

    /// <summary>
    /// This class represents a PLU 2 file that can be managed by a YapDigiFileCollection.
    /// </summary>
    [Serializable]
    public class YapDigiPlu2File : YapDigiAbstractFile
    {
        /// <summary>
        /// Holds both the PLU number and the record number.
        /// </summary>
        private int pluNumber;

        /// <summary>
        /// Defaults to empty strings, not null, so these can be written out without null checks.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public string HtmlFile { get; set; } = string.Empty;
        public string VideoFile { get; set; } = string.Empty;
        public string PresetName { get; set; } = string.Empty;

        /// <summary>
        /// Default Constructor
        /// <see cref="YapDigiPlu2File" />
        /// </summary>
        public YapDigiPlu2File()
        {
        }

        public YapDigiPlu2File(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Record number is set to plu number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return pluNumber; }
            // Routed through PLUNumber so record numbers below 1 throw.
            protected set { this.PLUNumber = value; }
        }

        /// <summary>
        /// PLU Number must be greater than 0
        /// </summary>
        public int PLUNumber
        {
            get
            {
                return pluNumber;
            }
            set
            {
                // The value must be at least 1; 0 and negatives throw.
                if (value > 0)
                {
                    pluNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUNumber");
                }
            }
        }

        public int ImageNumber { get; set; }

        /// <summary>
        /// Unlike the strings above, this has no initializer, so it starts out null.
        /// </summary>
        public string ImageFile { get; set; }

        public int MinWeight { get; set; }

        public int MaxWeight { get; set; }
    }
}
