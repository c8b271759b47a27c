/*
 * Wraps total report rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.Reports.Total
{
    using System.Xml.Serialization;

    public class TotalResponse : ReadUpdateBase
    {
        /// <summary>
        /// Repeated Item elements with no wrapper fill this list, which starts empty rather than
        /// null.
        /// </summary>
        [XmlElement("Item")]
        public List<Total> Items { get; set; } = new List<Total>();
    }
}
