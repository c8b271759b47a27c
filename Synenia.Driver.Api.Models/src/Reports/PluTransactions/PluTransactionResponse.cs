/*
 * Wraps PLU transaction rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.PluTransactions
{
    public class PluTransactionResponse : ReadUpdateBase
    {
        /// <summary>
        /// Every Item child element becomes one list entry, and with no Item elements the list
        /// stays empty rather than null.
        /// </summary>
        [XmlElement("Item")]
        public List<PluTransaction> Items { get; set; } = new List<PluTransaction>();
    }
}
