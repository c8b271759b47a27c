using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System.ComponentModel.DataAnnotations;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Class describes playlist
    /// </summary>
#if !PocketPC && !SILVERLIGHT
    [Serializable]
#endif
    public class YapDigiPlaylistFile : YapDigiAbstractFile
    {
        #region Members

        /// <summary>
        /// Contained playlist number
        /// </summary>
        private int _playlistNumber;

        /// <summary>
        /// Contained playlist name
        /// </summary>
        private string _playlistName;

        /// <summary>
        /// Contained file number, play in playlist
        /// </summary>
        private int _fileNumber;

        /// <summary>
        /// Video file
        /// </summary>
        private string _videoFile;

        /// <summary>
        /// HTML file
        /// </summary>
        private string _htmlFile;

        /// <summary>
        /// Date start time play playlist
        /// </summary>
        private DateTime _startDateTime;

        /// <summary>
        /// Date end time play playlist
        /// </summary>
        private DateTime _endDateTime;

        /// <summary>
        /// Delay between played files
        /// </summary>
        private int _delay;

        #endregion // Members

        #region Construct

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistFile()
        {
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistFile(int recordNumber, bool flagForDeleting)
            :
            base(recordNumber, flagForDeleting)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            :
            base(recordNumber, flagForDeleting, isCorrupted)
        { }

        #endregion // Construct
    
        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PlaylistNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { PlaylistNumber = value; }
        }

        public int PlaylistNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _playlistNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value > 0)
                    _playlistNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "PlaylistNumber");
            }
        }

        public string PlaylistName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _playlistName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _playlistName = value; }
        }

        public int FileNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fileNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fileNumber = value; }
        }

        public string VideoFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _videoFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _videoFile = value;
                if (!String.IsNullOrEmpty(value))
                    _htmlFile = String.Empty;
            }
        }

        public string HTMLFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _htmlFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _htmlFile = value;
                if (!String.IsNullOrEmpty(value))
                    _videoFile = String.Empty;
            }
        }

        public DateTime StartDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _startDateTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _startDateTime = value; }
        }

        public DateTime EndDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _endDateTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _endDateTime = value; }
        }

        public int Delay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _delay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _delay = value; }
        }

        #endregion // Properties

        #region Public methods

        /// <summary>
        /// Reset all members to start value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _playlistNumber = -1;
            _playlistName = String.Empty;
            _fileNumber = -1;
            _videoFile = String.Empty;
            _htmlFile = String.Empty;
            _startDateTime = DateTime.MinValue;
            _endDateTime = DateTime.MinValue;
            _delay = default(int);
        }

        #endregion // Public methods

        /// <summary>
        /// The same value as HTMLFile.
        /// </summary>
        [XmlIgnore]
        public string HtmlFile
        {
            get { return HTMLFile; }
            set { HTMLFile = value; }
        }

        /// <summary>
        /// Where the HTML and video files go on the scale.
        /// </summary>
        public string HtmlFileUploadPath { get; set; }

        public string VideoFileUploadPath { get; set; }
    }
}
