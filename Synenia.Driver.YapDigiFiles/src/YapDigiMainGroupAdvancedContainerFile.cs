namespace Synenia.Driver.YapDigiFiles
{
    using System;

    /// <summary>
    /// There is no constructor taking a record number, so only the default constructor exists.
    /// </summary>
    [Serializable]
    public class YapDigiMainGroupAdvancedContainerFile : YapDigiAbstractFile
    {
        public override int RecordNumber
        {
            // The container code doubles as the record number, and it is not validated.
            get { return this.ContainerCode; }
            protected set { this.ContainerCode = value; }
        }

        public int DepartmentCode { get; set; }

        /// <summary>
        /// PLU or Main Group Advanced Container code number.
        /// </summary>
        public int ObjectCode { get; set; }

        public YapDigiMainGroupAdvancedContainerObjectType ObjectType { get; set; }

        public bool DeleteFlag { get; set; }

        /// <summary>
        /// Advanced main group container number.
        /// </summary>
        public int ContainerCode { get; set; }

        public string ShortName { get; set; }
    }
}
