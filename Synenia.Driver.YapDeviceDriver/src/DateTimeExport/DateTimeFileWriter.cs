/*
 * Builds a device system file stamped with the current date and time and appends it to a list the
 * caller supplies. Write picks a branch by the file type set in the constructor. Each branch casts
 * the data file to the interface that branch expects, then passes its config parameters and data
 * type to CommonWrite. CommonWrite adds at most one file per call, and it records its own failures
 * in the shared error list instead of throwing. The logger, source name, file type and error list
 * all come from the constructor and are used by every call.
 */
using System;
using System.Collections.Generic;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime;
using Synenia.License;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapMainDevicesController;
using Synenia.Driver.YapDigiSMTCPDevice;


namespace DateTimeExport
{
    partial class DateTimeFileWriter: Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime.IYapDateTimeController
    {
        /// <summary>
        /// Selects the branch taken in Write; a type not listed in that switch makes Write throw
        /// after its first log entry and before anything is added.
        /// </summary>
        private YapDataFileTypes fileType = YapDataFileTypes.Unknown;
        private YapLogController logController = null;
        private string sourceName = string.Empty;
        /// <summary>
        /// This is the caller's list, held by reference: CommonWrite appends messages to it instead
        /// of throwing, so the caller has to check it after Write returns.
        /// </summary>
        private List<string> errors = null;
        public DateTimeFileWriter(YapLogController logger, string source, YapDataFileTypes type, List<string> errorList)
        {
            logController = logger;
            sourceName = source;
            fileType = type;
            errors = errorList;

        }//DateTimeFileWriter
        
        public void Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Generowanie daty i czasu.");
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:
                    GNX_Write(boFiles, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    ReadyFromDB_Write(boFiles, dataFile);
                    break;
                case YapDataFileTypes.PelroRo_V1:
                    DMX_Write(boFiles, dataFile);
                    break;
                default:
                    throw new Exception("Nieznany typ danych: " + fileType.ToString() + "");
            }
            // The count is the size of the whole boFiles list, so it also includes entries that
            // were already there before this call, not only the one added here.
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Odczytano " + boFiles.Count.ToString() + " nazw.");
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista wygenerowana.");
        }//Write

        private void DMX_Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            // The DMX and ReadyFromDB paths cast to IYapLanvovo_File, so a data file of another
            // kind throws InvalidCastException here, outside the try in CommonWrite.
            CommonWrite(boFiles, ((IYapLanvovo_File)dataFile).ConfigParams, dataFile.Type);
        }

        private void ReadyFromDB_Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            CommonWrite(boFiles, ((IYapLanvovo_File)dataFile).ConfigParams, dataFile.Type);
        }

        private void GNX_Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            // A data file that is not an IYapNET_File throws InvalidCastException here, which
            // reaches Write's caller instead of the error list.
            CommonWrite(boFiles, ((IYapNET_File)dataFile).ConfigParams, dataFile.Type);
        }

        private void CommonWrite(List<YapDigiAbstractFile> boFiles, IYapNETConfigParams configParams, YapDataTypes dataType)
        {
            string itemName = "";
            try
            {
                // When the flag is off, nothing is added and no error is recorded, so boFiles
                // comes back unchanged.
                if (configParams.DateTime == true)
                {
                    // Only the DateTime data type produces a file. Any other type throws, and the
                    // catch turns that into an error entry; for example, a ShopName data file with
                    // the flag set gives one error and no file.
                    switch (dataType)
                    {
                        case YapDataTypes.DateTime:
                            YapDigiSystemFile boDigiTriggerFile = new YapDigiSystemFile();
                            // This is the local clock at the moment the file is generated.
                            boDigiTriggerFile.SystemDateTime = DateTime.Now;
                            boFiles.Add(boDigiTriggerFile);
                            break;
                        default:
                            throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + dataType.ToString());
                    }
                }

            }
            catch (Exception exc)
            {
                // A null configParams also ends up here, because the flag check throws
                // NullReferenceException inside the try.
                errors.Add("Błąd generowania daty i czasu: (" + fileType.ToString() + "):(" + itemName + "): " + exc.Message);
            }
        }

    }//DateTimeFileWriter
}//DateTimeExport
