using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System.ComponentModel.DataAnnotations;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Class describes playlists Header
    /// </summary>
#if !PocketPC && !SILVERLIGHT
    [Serializable]
#endif
    public class YapDigiPlaylistHeaderFile : YapDigiAbstractFile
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

        #endregion // Members

        #region Construct

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistHeaderFile()
        {
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistHeaderFile(int recordNumber, bool flagForDeleting)
            :
            base(recordNumber, flagForDeleting)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiPlaylistHeaderFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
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
        }

        #endregion // Public methods
    }
}
