/*
 * One playlist log entry, giving the file name, the scale number, the screen, the log time and
 * number, a duration, a count and a result status.
 */
using System;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    public interface IYapNetRTPlayListItemLogFileItem
    {
        int Count { get; set; }
        int Duration { get; set; }
        string FileName { get; set; }
        DateTime LogDateTime { get; set; }
        int LogNumber { get; set; }
        YapPlaylistLogStatusResultTypes Result { get; set; }
        int ScaleNumber { get; set; }
        YapPlaylistLogStatusScreenTypes Screen { get; set; }
    }
}
