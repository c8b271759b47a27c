/*
 * Wraps total item report rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.TotalItem
{
    public class TotalItemResponse : ReadUpdateBase
    {
        /// <summary>
        /// Each row is one Item element with no wrapper element, and the list starts empty.
        /// </summary>
        [XmlElement("Item")]
        public List<TotalItem> Items { get; set; } = new List<TotalItem>();
    }
}
