/*
 * Describes one playlist entry, naming its HTML and video files, optional upload paths and a
 * delay. It inherits the optional start and end timestamps. Its Id comes from the file number, not
 * from a position in the playlist.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Playlists
{
    public class DataUpdatePlaylistItem : AbstractPlaylistDataSetItem
    {
        /// <summary>
        /// Built from FileNumber, so two entries with the same file number share an Id.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            get { return FileNumber.ToString(); }
        }

        public override DeviceDataSetType DataSet
        {
            get { return DeviceDataSetType.PlaylistItem; }
        }
        
        public int FileNumber { get; set; }

        public string HtmlFile { get; set; }

        public string VideoFile { get; set; }

        public string HtmlFileUploadPath { get; set; }

        /// <summary>
        /// An upload path that is null, empty or only whitespace is left out of the XML; the video
        /// path follows the same rule.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeHtmlFileUploadPath()
        {
            return !string.IsNullOrWhiteSpace(HtmlFileUploadPath);
        }

        public string VideoFileUploadPath { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVideoFileUploadPath()
        {
            return !string.IsNullOrWhiteSpace(VideoFileUploadPath);
        }

        public int Delay { get; set; }
    }
}
