/*
 * Groups a list of playlist records into a DataUpdatePlaylists and routes each record by its
 * PlaylistNumber into a first or a second playlist. Each record becomes one item carrying its file
 * number and its start and end times. When present, the item also carries an HTML or video file
 * name. Items keep the order they have in the input list.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Models.DataUpdate.Playlists;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiPlaylistFile"/> в <see cref="DataUpdatePlaylists"/>
    /// </summary>
    public class DigiPlaylistFileToDataUpdatePlaylistConverter : IFileConverter<List<YapDigiPlaylistFile>, DataUpdatePlaylists>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Файл плейлиста</param>
        /// <returns>Конвертированный плейлист</returns>
        public DataUpdatePlaylists Convert(List<YapDigiPlaylistFile> source)
        {
            var result = new DataUpdatePlaylists();

            var playlist1 = new DataUpdatePlaylist();
            var playlist2 = new DataUpdatePlaylist();

            foreach (var file in source)
            {
                var item = new DataUpdatePlaylistItem();

                item.FileNumber = file.FileNumber;
                item.StartTimestamp = file.StartDateTime;
                item.EndTimestamp = file.EndDateTime;

                // A null or empty name leaves the item's property at its default instead of
                // copying an empty string.
                if (!string.IsNullOrEmpty(file.HtmlFile))
                {
                    item.HtmlFile = file.HtmlFile;
                }

                if (!string.IsNullOrEmpty(file.VideoFile))
                {
                    item.VideoFile = file.VideoFile;
                }

                // Первый плейлист
                if (file.PlaylistNumber == 1)
                {
                    playlist1.Items.Add(item);
                }

                // Второй плейлист
                if (file.PlaylistNumber == 2)
                {
                    playlist2.Items.Add(item);
                }  
            }

            // Both playlists are appended even when they are empty, with playlist 1 before
            // playlist 2. Records whose PlaylistNumber is neither 1 nor 2 were added to neither
            // list and do not appear in the result.
            result.Items.Add(playlist1);
            result.Items.Add(playlist2);

            return result;
        }
    }
}
