namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// This class represents a HOST MESSAGE file that can be managed by a YapDigiFileCollection.
    /// </summary>
    public class YapDigiHostMessageFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Starts at 1, so a default-constructed message has record number 1.
        /// </summary>
        public int MessageNumber { get; set; } = 1;

        /// <summary>
        /// Default Constructor
        /// Init the record number to 1
        /// </summary>
        public YapDigiHostMessageFile()
        {

        }

        /// <summary>
        /// This class has no Serializable attribute, so Clone throws on it.
        /// </summary>
        public YapDigiHostMessageFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Record number is set to message number
        /// </summary>
        public override int RecordNumber
        {
            get { return this.MessageNumber; }
            // Record number and message number are the same value; no range check applies here.
            protected set { this.MessageNumber = value; }
        }

        public string Message { get; set; }
    }
}
