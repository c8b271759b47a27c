using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Configuration.MultipleLanguage
{
    /// <summary>
    /// Multi-language settings
    /// </summary>
    public class DataReadMultipleLanguage : DataReadDataSet
    {

    }
}
