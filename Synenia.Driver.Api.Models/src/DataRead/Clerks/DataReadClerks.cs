using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Clerks
{
    /// <summary>
    /// Clerk Settings
    /// </summary>
    public class DataReadClerks : DataReadDataSet
    {
    }
}
