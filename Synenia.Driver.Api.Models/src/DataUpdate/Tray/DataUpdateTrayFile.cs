/*
 * Tray record keyed by tray number, with an optional tare, a name and a tray type.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Tray
{
    public class DataUpdateTrayFile : DataSetItem
    {
        [XmlIgnore]
        public override string Id => TrayNumber.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.Trays;

        /// <summary>
        /// Validation accepts 1 to 999997; Id is this number as text.
        /// </summary>
        [Range(1, 999997)]
        public int TrayNumber { get; set; }

        public int? Tare { get; set; }

        public string Name { get; set; }

        public TrayType Type { get; set; }
    }
}
