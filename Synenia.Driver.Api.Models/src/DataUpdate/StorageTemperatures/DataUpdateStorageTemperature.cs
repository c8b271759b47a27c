/*
 * Storage temperature record keyed by number, holding its text as a list of lines.
 */
using Synenia.Driver.Api.Models.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.StorageTemperatures
{
    public class DataUpdateStorageTemperature : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.StorageTemperature;

        /// <summary>
        /// Unlike shop numbers, zero is allowed here; Id is Number as text, e.g. 0 gives "0".
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        public List<TextLine> Lines { get; set; } = new List<TextLine>();
    }
}
