using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead
{
    /// <summary>
    /// Retrieve device settings files
    /// </summary>
    public abstract class DataReadDataSet
    {
        /// <summary>
        /// true: Acquire all data
        /// Null: Acquire the data of the key specified in ID
        /// </summary>
        /// <remarks>true → Be nulled when reading with other data sets</remarks>
        [XmlAttribute]
        public bool GetAll { get; set; }
    }
}
