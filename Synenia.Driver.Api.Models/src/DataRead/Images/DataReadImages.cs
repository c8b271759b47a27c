using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Images
{
    /// <summary>
    /// IMAGE_SETTING.XML (parent only)
    /// </summary>
    public class DataReadImages : DataReadDataSet
    {
        /// <summary>
        /// true: Set get all property in image.xml file which is get all properties?
        /// Specifying true when getting individually returns an error.
        /// </summary>
        [XmlAttribute]
        public bool SaveAll { get; set; }
    }
}
