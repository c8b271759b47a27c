using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Barcodes
{
    /// <summary>
    /// barcode
    /// </summary>
    public class DataReadBarcodes : DataReadDataSet
    {
    }
}
