/*
 * Holds one main-group container entry whose record number is its button position: RecordNumber
 * reads and writes ButtonPosition, so changing either changes both.
 */
namespace Synenia.Driver.YapDigiFiles
{
    public class YapDigiPluMainGroupContainerFile: YapDigiAbstractFile
    {
        public int MainGroupCode { get; set; }

        public int ObjectCode { get; set; }
        
        public YapDigiPluMainGroupContainerFileObjectType ObjectType { get; set; }

        public bool DeleteFlag { get; set; }

        public int ContainerCode { get; set; }

        public string ShortName { get; set; }

        /// <summary>
        /// No checks are made, so any int, negatives included, becomes the record number.
        /// </summary>
        public int ButtonPosition { get; set; }
        
        public override int RecordNumber
        {
            get
            {
                return ButtonPosition;
            }
            protected set
            {
                ButtonPosition = value;
            }
        }
    }
}
