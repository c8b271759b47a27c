/*
 * Describes one keyboard preset for a device data update, identified by its number and carrying
 * its keys, and reports the KeyboardPreset data set as its kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    public class DataUpdateKeyboard : DataSetItem
    {
        /// <summary>
        /// Id is derived text, for example Number 12 gives "12", and it is left out of the XML
        /// because Number is already written.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            get
            {
                return Number.ToString();
            }
        }

        [XmlAttribute]
        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        public override DeviceDataSetType DataSet
        {
            get
            {
                return DeviceDataSetType.KeyboardPreset;
            }
        }

        public DataUpdateKeyboardType KeyboardType { get; set; }

        /// <summary>
        /// Keys are written as repeated Item elements directly inside the keyboard, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("Item")]
        public List<DataUpdateKeyboardKey> Items { get; set; } = new List<DataUpdateKeyboardKey>();
    }
}
