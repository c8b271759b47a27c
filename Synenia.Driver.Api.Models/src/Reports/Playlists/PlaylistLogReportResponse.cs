/*
 * Wraps playlist log report rows so they can be read and written as XML.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.Common;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Reports.Playlists
{
    public class PlaylistLogReportResponse : ReadUpdateBase
    {
        /// <summary>
        /// Each log row comes from one Item element directly under the response, and the list
        /// defaults to empty.
        /// </summary>
        [XmlElement("Item")]
        public List<PlaylistLog> Items { get; set; } = new List<PlaylistLog>();
    }
}
