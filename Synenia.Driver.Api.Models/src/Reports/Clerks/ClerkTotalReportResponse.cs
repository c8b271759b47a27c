/*
 * Wraps clerk total report rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.Clerks
{
    public class ClerkTotalReportResponse : ReadUpdateBase
    {
        /// <summary>
        /// Each row is a repeated Item element with no wrapper element, and the list starts empty
        /// rather than null.
        /// </summary>
        [XmlElement("Item")]
        public List<ClerkTotal> Items { get; set; } = new List<ClerkTotal>();
    }
}
