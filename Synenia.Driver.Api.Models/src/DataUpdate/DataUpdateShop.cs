/*
 * Shop record keyed by its number, with a name made of text lines.
 */
using Synenia.Driver.Api.Models.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate
{
    public class DataUpdateShop : DataSetItem
    {
        /// <summary>
        /// Id is derived from Number, e.g. 7 gives "7", and is kept out of XML.
        /// </summary>
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.Shops;

        [Range(1, 99)]
        public int Number { get; set; }

        public List<TextLine> Name { get; set; } = new List<TextLine>();
    }
}
