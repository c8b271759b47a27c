/*
 * Theme file record keyed by number, with a name and a list of source and destination pairs.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate
{
    public class DataUpdateThemeFile : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.ThemeFiles;

        /// <summary>
        /// Number must lie in 1 to 99 when validated; Id is its decimal text.
        /// </summary>
        [Range(1, 99)]
        public int Number { get; set; }

        public string Name { get; set; }

        public List<ThemeFileInfo> ThemeFilesAndDirectory { get; set; } = new List<ThemeFileInfo>();
    }
}
