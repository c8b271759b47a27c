/*
 * Describes one numbered, named playlist in a device data update. It inherits the optional start
 * and end timestamps and holds its entries as repeated Item elements. Its Id is the number as
 * text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Playlists
{
    public class DataUpdatePlaylist : AbstractPlaylistDataSetItem
    {
        /// <summary>
        /// Derived from Number and excluded from XML, for example Number 7 gives "7".
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            get
            {
                return Number.ToString();
            }
        }

        public override DeviceDataSetType DataSet
        {
            get
            {
                return DeviceDataSetType.Playlist;
            }
        }

        public int Number { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Each entry is written directly as an Item element, without a wrapping list element.
        /// </summary>
        [XmlElement("Item")]
        public List<DataUpdatePlaylistItem> Items { get; set; } = new List<DataUpdatePlaylistItem>();
    }
}
