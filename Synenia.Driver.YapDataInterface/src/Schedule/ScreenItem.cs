/*
 * Describes one screen entry of a playlist: an HTML file, a video file, a file number, a start and
 * end time, and a delay. The constructor gives every field a default: both times at
 * DateTime.MinValue, the file number at -1, both file names empty, and the delay at 1000. Each
 * property reads or writes its field directly. Nothing checks that the start is before the end,
 * that the file number is non-negative, or that the delay is positive.
 */
namespace Schedule
{
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
    using System;
    using System.Runtime.CompilerServices;

    internal class ScreenItem : IYapLanvovo_PlayListScreenItem
    {
        private DateTime endDateTime;
        private int fileNumber;
        private string htmlFile;
        private DateTime startDateTime;
        private string videoFile;
        private int delay;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScreenItem()
        {
            // With both bounds at DateTime.MinValue, the window stays unset until a caller assigns
            // real times, and no code here compares them.
            endDateTime = DateTime.MinValue;
            // The file number stays -1 until a caller assigns one, so code reading it can tell
            // that no number has been set.
            fileNumber = -1;
            htmlFile = "";
            startDateTime = DateTime.MinValue;
            videoFile = "";
            // Callers that never set Delay get 1000.
            delay = 1000;
        }

        public DateTime EndDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return endDateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { endDateTime = value; } }

        public int FileNumber { [MethodImpl(MethodImplOptions.NoInlining)] get { return fileNumber; } [MethodImpl(MethodImplOptions.NoInlining)] set { fileNumber = value; } }

        public string HtmlFile { [MethodImpl(MethodImplOptions.NoInlining)] get { return htmlFile; } [MethodImpl(MethodImplOptions.NoInlining)] set { htmlFile = value; } }

        public DateTime StartDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return startDateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { startDateTime = value; } }

        public string VideoFile { [MethodImpl(MethodImplOptions.NoInlining)] get { return videoFile; } [MethodImpl(MethodImplOptions.NoInlining)] set { videoFile = value; } }

        public int Delay { [MethodImpl(MethodImplOptions.NoInlining)] get { return delay; } [MethodImpl(MethodImplOptions.NoInlining)] set { delay = value; } }
    }
}
