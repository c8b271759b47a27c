using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Clerks
{
    /// <summary>
    /// Array of clerk
    /// </summary>
    public class DataUpdateClerks : DataUpdateDataSet<DataUpdateClerk>
    {
    }
}
