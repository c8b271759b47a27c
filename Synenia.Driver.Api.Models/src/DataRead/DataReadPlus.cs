using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead
{
    /// <summary>
    /// Additional settings
    /// </summary>
    public class DataReadPlus : DataReadDataSet
    {

    }
}
