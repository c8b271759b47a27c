/*
 * Gives data sets a typed item list; a null or empty list leaves emptiness to the base check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate
{
    public abstract class DataUpdateDataSet<T> : DataUpdateDataSet
    {
        /// <summary>
        /// Items serialize as repeated Item elements with no wrapper.
        /// </summary>
        [XmlElement("Item")]
        public List<T> Items { get; set; } = new List<T>();

        public override bool IsNotEmpty => base.IsNotEmpty || Items?.Any() == true;
    }
}
