using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Multi-language settings array
    /// </summary>
    /// <remarks>
    /// setting</remarks>
    public class DataUpdateMultipleLanguages : DataUpdateDataSet<DataUpdateMultipleLanguage>
    {
    }
}
