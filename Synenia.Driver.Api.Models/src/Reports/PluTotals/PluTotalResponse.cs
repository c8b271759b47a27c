/*
 * Wraps PLU total rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.PluTotals
{
    public class PluTotalResponse : ReadUpdateBase
    {
        /// <summary>
        /// Item elements map straight into this list with no enclosing element, and the list is
        /// empty by default.
        /// </summary>
        [XmlElement("Item")]
        public List<PluTotal> Items { get; set; } = new List<PluTotal>();
    }
}
