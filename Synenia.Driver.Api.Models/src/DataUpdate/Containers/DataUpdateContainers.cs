using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Containers
{
    /// <summary>
    /// Containers
    /// </summary>
    public class DataUpdateContainers : DataUpdateDataSet<DataUpdateContainer>
    {

    }
}
