/*
 * The shared base for playlists and playlist items, adding an optional start and end timestamp.
 * Code works with the nullable DateTime properties, which are kept out of the XML. Hidden string
 * twins carry those values to and from XML in the sortable "s" format.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Playlists
{
    public abstract class AbstractPlaylistDataSetItem : DataSetItem
    {
        /// <summary>
        /// Formats the timestamp as yyyy-MM-ddTHH:mm:ss, which drops fractional seconds and any
        /// time zone. When read back, null text clears the value, and unparseable or empty text
        /// makes DateTime.Parse throw.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("StartTimestamp")]
        public string StartTimestampText
        {
            get => StartTimestamp?.ToString("s");
            set => StartTimestamp = value != null ? DateTime.Parse(value) : (DateTime?)null;
        }

        /// <summary>
        /// The "s" format never yields blank text, so in practice the element is omitted only when
        /// StartTimestamp is null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStartTimestampText()
        {
            return !string.IsNullOrEmpty(StartTimestampText) && StartTimestampText.Trim() != "";
        }

        /// <summary>
        /// This is the value code should use; it reaches XML only through StartTimestampText.
        /// </summary>
        [XmlIgnore]
        public DateTime? StartTimestamp { get; set; }

        /// <summary>
        /// Mirrors StartTimestampText in format, parsing and omission rules.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("EndTimestamp")]
        public string EndTimestampText
        {
            get => EndTimestamp?.ToString("s");
            set => EndTimestamp = value != null ? DateTime.Parse(value) : (DateTime?)null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEndTimestampText()
        {
            return !string.IsNullOrEmpty(EndTimestampText) && EndTimestampText.Trim() != "";
        }

        [XmlIgnore]
        public DateTime? EndTimestamp { get; set; }
    }
}
