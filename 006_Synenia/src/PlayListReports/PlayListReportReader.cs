using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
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
    internal class PlayListReportReader : IYapRTPlayListController
    {
        private YapLogController logController;
        private string logCategory;
        private YapDataFileTypes fileType;

        public PlayListReportReader(YapLogController log, string LogCategory, YapDataFileTypes type, List<string> errList, YapArgs driver_args)
        {
            this.logController = log;
            this.logCategory = LogCategory;
            this.fileType = type;
        }

        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            if (this.fileType != YapDataFileTypes.YapNET)
            {
                throw new Exception("Nieznany typ obiektu: " + this.fileType.ToString() + ".");
            }

            YapNETRTPlayListLogFile raport = new YapNETRTPlayListLogFile();
            foreach (object lista in DataListIn.Values)
            {
                foreach (YapDigiAbstractFile plik in (List<YapDigiAbstractFile>)lista)
                {
                    YapDigiPlaylistLogFile rekord = plik as YapDigiPlaylistLogFile;
                    if (rekord == null)
                        continue;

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

            ((IYapNET_File)DataOut).ReportData = raport;
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Raport listy odtwarzania odczytany.");
        }
    }
}
