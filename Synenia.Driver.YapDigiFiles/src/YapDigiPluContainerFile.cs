namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// This class has no Serializable attribute, so Clone throws on it.
    /// </summary>
    public class YapDigiPluContainerFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Shared with RecordNumber; ContainerCode is separate here, unlike the advanced container,
        /// where ContainerCode is the record number.
        /// </summary>
        public int MainGroupCode { get; set; }

        /// <summary>
        /// PLU code number.
        /// </summary>
        public int PluCode { get; set; }

        public bool DeleteFlag { get; set; }

        public int ContainerCode { get; set; }

        public string ShortName { get; set; }

        /// <summary>
        /// Record number is set to main group code
        /// </summary>
        public override int RecordNumber
        {
            get { return this.MainGroupCode; }
            // No validation, so any int, including 0, becomes the record number.
            protected set { this.MainGroupCode = value; }
        }
    }
}
