/*
 * Carries one playlist log entry for a scale as auto-properties, with the result and screen status
 * held as the playlist log status enums.
 */
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    public sealed class YapNetRTPlayListItemLogFileItem : IYapNetRTPlayListItemLogFileItem
    {
        public YapNetRTPlayListItemLogFileItem()
            : base()
        {
            LogNumber = -1;

            ScaleNumber = -1;

            FileName = "";

            // Numbers start at -1, the file name empty, the time at DateTime.MinValue and both
            // enums at Unknown, so a caller can detect fields that were never filled.
            LogDateTime = System.DateTime.MinValue;

            // Duration and Count share the -1 default, so a real zero stays distinguishable from
            // an unset value.
            Duration = -1;

            Result = YapPlaylistLogStatusResultTypes.Unknown;

            Screen = YapPlaylistLogStatusScreenTypes.Unknown;

            Count = -1;
        }

        public int Count
        {
            get;
            set;
        }
        public int Duration
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
        public System.DateTime LogDateTime
        {
            get;
            set;
        }
        public int LogNumber
        {
            get;
            set;
        }
        public YapPlaylistLogStatusResultTypes Result
        {
            get;
            set;
        }
        public int ScaleNumber
        {
            get;
            set;
        }
        public YapPlaylistLogStatusScreenTypes Screen
        {
            get;
            set;
        }
    }
}
