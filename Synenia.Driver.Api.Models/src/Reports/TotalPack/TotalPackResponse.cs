/*
 * Wraps total pack report rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.TotalPack
{
    public class TotalPackResponse : ReadUpdateBase
    {
        /// <summary>
        /// Each pack row is one Item element with no wrapper element, and the list starts empty.
        /// </summary>
        [XmlElement("Item")]
        public List<TotalPack> Items { get; set; } = new List<TotalPack>();
    }
}
