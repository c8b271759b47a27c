using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Traceability
{
    /// <summary>
    /// Tracking history array
    /// </summary>
    public class DataReadTraceabilityItems : DataReadDataSet
    {
    }
}
