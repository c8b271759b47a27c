/*
 * Wraps real-time receipt buffer rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.RealTimeReceiptBuffers
{
    public class RealTimeReceiptBufferResponse : ReadUpdateBase
    {
        /// <summary>
        /// Buffers are written as repeated Item elements with no wrapper element, and the list
        /// starts empty.
        /// </summary>
        [XmlElement("Item")]
        public List<RealTimeReceiptBuffer> Items { get; set; } = new List<RealTimeReceiptBuffer>();
    }
}
