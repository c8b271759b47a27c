/*
 * Expands one playlist data update into a list of YapDigiPlaylistFile records, one per entry in
 * source.Items. Each record is tagged with the playlist number and a name built from it. Dates are
 * resolved in layers: a fixed wide range, then the playlist's own start and end, then the item's
 * own. Media paths go through the shared DriverContext to become absolute, while upload paths are
 * only trimmed. An empty item list gives an empty result.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.DataUpdate.Playlists;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdatePlaylistToDigiPlaylistFileConverter : IFileConverter<DataUpdatePlaylist, IList<YapDigiPlaylistFile>>
    {
        private readonly DriverContext _context;

        public DataUpdatePlaylistToDigiPlaylistFileConverter(DriverContext context)
        {
            _context = context;
        }

        public IList<YapDigiPlaylistFile> Convert(DataUpdatePlaylist source)
        {
            var items = new List<YapDigiPlaylistFile>();

            foreach (var playlistItem in source.Items)
            {
                var target = new YapDigiPlaylistFile();

                target.PlaylistNumber = source.Number;
                target.PlaylistName = $"Playlist {source.Number}";
                target.FileNumber = playlistItem.FileNumber;
                // Deletion is flagged per item, so one playlist update can add some files and
                // remove others.
                target.FlagForDeleting = playlistItem.IsDeleted;

                // Default Values
                if (source.StartTimestamp != null)
                    target.StartDateTime = source.StartTimestamp.Value;
                else
                    target.StartDateTime = new System.DateTime(2000, 1, 1);

                // For example, a playlist end E with no item end keeps E, while an item end set
                // below replaces it.
                if (source.EndTimestamp != null)
                    target.EndDateTime = source.EndTimestamp.Value;
                else
                    target.EndDateTime = new System.DateTime(2100, 12, 31);

                // Set Item Values
                if (playlistItem.StartTimestamp != null)
                    target.StartDateTime = playlistItem.StartTimestamp.Value;
                // Start and end are overridden independently, so an item may set only one of them
                // and inherit the other.
                if (playlistItem.EndTimestamp != null)
                    target.EndDateTime = playlistItem.EndTimestamp.Value;

                target.Delay = playlistItem.Delay;

                // If GetAbsolutePath returns null, the null-conditional leaves the field null
                // instead of calling Trim on it.
                target.HtmlFile = _context.GetAbsolutePath(playlistItem.HtmlFile)?.Trim();
                target.VideoFile = _context.GetAbsolutePath(playlistItem.VideoFile)?.Trim();
                target.HtmlFileUploadPath = playlistItem.HtmlFileUploadPath?.Trim();
                target.VideoFileUploadPath = playlistItem.VideoFileUploadPath?.Trim();

                items.Add(target);
            }

            return items;
        }
    }
}
