using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Labels
{
    /// <summary>
    /// Document label setting
    /// </summary>
    public class DataReadLabels : DataReadDataSet
    {

    }
}
