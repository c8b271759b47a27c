/*
 * Scrolling message record keyed by a number from 1 to 99, holding its message data as one string.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
    public class DataUpdateScrollingMessage : DataSetItem
    {
        /// <summary>
        /// Id repeats Number as text and is not serialized.
        /// </summary>
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.ScrollSequences;

        [Range(1, 99)]
        public int Number { get; set; }

        public string ScrollMessageData { get; set; }
    }
}
