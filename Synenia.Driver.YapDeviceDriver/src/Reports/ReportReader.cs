/*
 * Shared read of one report kind: Read checks that the target is YapNET, creates an empty report,
 * passes each record of the wanted type to the subclass's AddItem, then stores the report in the
 * exchange file and logs the message given at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.YapLog;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Reports
{
    /// <summary>
    /// Turns the records of one kind read from a device into a YapNET report (ReportData of the
    /// exchange file); the subclass copies each record into an item of the report.
    /// </summary>
    internal abstract class ReportReader<TRecord, TReport> : IDataFileReader
        where TRecord : YapDigiAbstractFile
        where TReport : new()
    {
        private YapLogController logController;
        private string logCategory;
        private YapDataFileTypes fileType;
        private string readMessage;

        protected ReportReader(YapLogController log, string LogCategory, YapDataFileTypes type, string readMessage)
        {
            this.logController = log;
            this.logCategory = LogCategory;
            this.fileType = type;
            this.readMessage = readMessage;
        }

        public void Read(Hashtable dataListIn, IYapDataObjectFile dataOut)
        {
            // Any other data file type throws before a report is built, so dataOut is left
            // unchanged.
            if (this.fileType != YapDataFileTypes.YapNET)
            {
                throw new Exception("Nieznany typ obiektu: " + this.fileType.ToString() + ".");
            }

            TReport raport = new TReport();
            // Each hashtable value must be a List<YapDigiAbstractFile>; another type throws
            // InvalidCastException. Items follow the hashtable's enumeration order, which need not
            // match the order of insertion.
            foreach (object lista in dataListIn.Values)
            {
                foreach (YapDigiAbstractFile plik in (List<YapDigiAbstractFile>)lista)
                {
                    // Records of other kinds are skipped, so an empty table, or one with no
                    // matching records, still gives an empty report that is stored and logged.
                    TRecord rekord = plik as TRecord;
                    if (rekord == null)
                        continue;

                    this.AddItem(raport, rekord);
                }
            }

            ((IYapNET_File)dataOut).ReportData = raport;
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", this.readMessage);
        }

        protected abstract void AddItem(TReport raport, TRecord rekord);
    }
}
