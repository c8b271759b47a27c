using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.ELabel
{
    /// <summary>
    /// Companion Data File Tag RUN Status File
    /// </summary>
    public class DataUpdateTagRunStateFiles : DataUpdateDataSet<DataUpdateTagRunStateFile>
    {

    }
}
