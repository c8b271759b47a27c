/*
 * Text record keyed by number, holding its content as a list of text lines.
 */
using Synenia.Driver.Api.Models.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Texts
{
    public class DataUpdateText : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.Texts;

        /// <summary>
        /// Zero and every positive Number pass validation; Id is Number as text.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        public List<TextLine> Lines { get; set; } = new List<TextLine>();
    }
}
