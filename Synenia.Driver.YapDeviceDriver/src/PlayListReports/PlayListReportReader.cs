/*
 * Plugs playlist log records into the shared report read: the base Read hands each
 * YapDigiPlaylistLogFile found in the read lists to AddItem, which turns it into one report item.
 */
using System.Collections.Generic;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList;

namespace PlayListReports
{
    /// <summary>
    /// Turns the playlist log records read from a device into the YapNET playlist log report
    /// (ReportData of the exchange file).
    /// </summary>
    internal class PlayListReportReader : Reports.ReportReader<YapDigiPlaylistLogFile, YapNETRTPlayListLogFile>, IYapRTPlayListController
    {
        /// <summary>
        /// Only log, category and type reach the base, together with the fixed message the base
        /// logs after each read.
        /// </summary>
        public PlayListReportReader(YapLogController log, string LogCategory, YapDataFileTypes type, List<string> errList, YapArgs driver_args)
            : base(log, LogCategory, type, "Raport listy odtwarzania odczytany.")
        {
        }

        /// <summary>
        /// Copies the eight fields one to one without conversion and appends one item per record,
        /// so items keep the order in which Read visits the records.
        /// </summary>
        protected override void AddItem(YapNETRTPlayListLogFile raport, YapDigiPlaylistLogFile rekord)
        {
            YapNetRTPlayListItemLogFileItem pozycja = new YapNetRTPlayListItemLogFileItem();
            pozycja.Count = rekord.Count;
            pozycja.Duration = rekord.Duration;
            pozycja.FileName = rekord.FileName;
            pozycja.LogDateTime = rekord.LogDateTime;
            pozycja.LogNumber = rekord.LogNumber;
            pozycja.Result = rekord.Result;
            pozycja.ScaleNumber = rekord.ScaleNumber;
            pozycja.Screen = rekord.Screen;
            raport.Items.Add(pozycja);
        }
    }
}
