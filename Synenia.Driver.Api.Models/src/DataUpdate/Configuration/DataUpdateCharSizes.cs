using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Character size list
    /// </summary>
    public class DataUpdateCharSizes : DataUpdateDataSet<DataUpdateCharSize>
    {
    }
}
