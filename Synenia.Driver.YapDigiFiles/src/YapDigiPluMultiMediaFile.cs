/*
 * Holds the image and video names for one PLU, keyed by PluCode, which RecordNumber reads and
 * writes directly without any range check.
 */
namespace Synenia.Driver.YapDigiFiles
{
    public class YapDigiPluMultiMediaFile: YapDigiAbstractFile
    {
        public int PluCode { get; set; }

        public bool DeleteFlag { get; set; }

        public string ImageName { get; set; }

        public string VideoName { get; set; }

        public override int RecordNumber
        {
            get
            {
                return PluCode;
            }
            protected set
            {
                PluCode = value;
            }
        }
    }
}
