using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Configuration.CharSize
{
    /// <summary>
    /// Character size
    /// </summary>
    public class DataReadCharSizes : DataReadDataSet
    {
    }
}
