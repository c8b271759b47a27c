using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// One entry of a scroll sequence: which message group and message file is shown, with its
    /// scroll, speed and display settings.
    /// </summary>
    [Serializable]
    public class YapDigiScrollText
    {
        public int MessageGroup { get; set; }

        public int File { get; set; }

        public int Scroll { get; set; }

        public int Speed { get; set; }

        public int Display { get; set; }
    }
}
