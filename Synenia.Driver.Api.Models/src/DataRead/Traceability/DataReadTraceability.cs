using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Traceability
{
    /// <summary>
    /// Traceability function settings data
    /// </summary>
    public class DataReadTraceability : DataReadDataSet
    {
        /// <summary>
        /// Tracking history array
        /// </summary>
        public DataReadTraceabilityItems Items { get; set; }
    }
}
