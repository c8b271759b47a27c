/*
 * Holds one playlist entry behind the IYapNETPlayList contract; the numbers and Delay start at -1,
 * and the names and files start as empty strings.
 */
using System;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Playlists
{
    /// <summary>
    /// プレイリスト情報
    /// .NET
    /// </summary>
    internal class PlaylistEntry : IYapNETPlayList
    {
        public PlaylistEntry()
        {
            PlaylistNumber = -1;
            FileNumber = -1;
            VideoFile = "";
            HtmlFile = "";
            // Both dates start as today's local date in yyyy-MM-dd form with no time part, read by
            // two separate DateTime.Now calls.
            StartDateTime = DateTime.Now.ToString("yyyy-MM-dd");
            EndDateTime = DateTime.Now.ToString("yyyy-MM-dd");
            Delay = -1;
            Name = "";
        }

        public int PlaylistNumber { get; set; }

        public int FileNumber { get; set; }

        public string VideoFile { get; set; }

        public string HtmlFile { get; set; }

        public string EndDateTime { get; set; }

        public string StartDateTime { get; set; }

        public int Delay { get; set; }

        public string Name { get; set; }
    }
}
