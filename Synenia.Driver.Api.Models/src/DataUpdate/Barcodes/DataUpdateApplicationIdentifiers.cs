using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    /// <summary>
    /// Application identifier array
    /// </summary>
    public class DataUpdateApplicationIdentifiers : DataUpdateDataSet<DataUpdateApplicationIdentifier>
    {
    }
}
