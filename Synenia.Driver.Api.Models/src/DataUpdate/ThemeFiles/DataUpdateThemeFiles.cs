/*
 * Theme file data set with its own Item list instead of the generic base; null or empty items
 * defer emptiness to the base check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.ThemeFiles
{
    public class DataUpdateThemeFiles : DataUpdateDataSet
    {
        [XmlElement("Item")]
        public List<DataUpdateThemeFile> Items { get; set; } = new List<DataUpdateThemeFile>();

        public override bool IsNotEmpty => base.IsNotEmpty || Items?.Any() == true;
    }
}
