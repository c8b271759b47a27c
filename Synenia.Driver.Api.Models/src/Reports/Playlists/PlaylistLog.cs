/*
 * Plain data holder for one playlist log entry: log and scale numbers, file name, time, duration,
 * result and screen status, and a count.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.Playlists
{
    public class PlaylistLog
    {
        public int LogNumber { get; set; }

        public int ScaleNumber { get; set; }

        public string FileName { get; set; }

        public DateTime LogDateTime { get; set; }

        public int Duration { get; set; }

        public PlaylistLogStatusResultType Result { get; set; }

        public PlaylistLogStatusScreenType Screen { get; set; }

        public int Count { get; set; }
    }
}
