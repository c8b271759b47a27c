namespace Synenia.Driver.YapDigiFiles
{
    using Synenia.Driver.YapDigiFiles.Enums;

    /// <summary>
    /// Class for storing the multiple language information. 
    /// </summary>
    public class YapDigiMultipleLanguage
    {
        /// <summary>
        /// This class has no Serializable attribute, so Clone cannot copy it.
        /// </summary>
        public int Number { get; set; }

        public YapMultipleLanguageTypes Language { get; set; }
    }
}
