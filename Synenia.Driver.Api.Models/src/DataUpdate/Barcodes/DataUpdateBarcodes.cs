using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    /// <summary>
    /// Bar code statement
    /// </summary>
    public class DataUpdateBarcodes : DataUpdateDataSet<DataUpdateBarcode>
    {
    }
}
