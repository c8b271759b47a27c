/*
 * Turns advertisement entries of an exchange file into device advertisement files for the scale
 * driver, and picks the route by the file type given at construction. Write logs, then dispatches
 * on that type. For the XML type it casts the data object to IYapNET_File and passes its
 * AdvertisementList to BuildAdvertisementFiles, which appends one YapDigiAdvertisementFile per
 * entry to the caller's list. Read and the device and database writers throw for every type, so
 * only the XML write path produces output. Errors raised while building are collected in the
 * shared error list instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using Synenia.YapLog;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapAdvertisement;

namespace AdvertisementDriver
{
    class AdvertisementController : IYapAdvertisementController
    {
        /// <summary>
        /// Set once in the constructor, and both Read and Write switch on it, so one instance
        /// serves a single source format.
        /// </summary>
        YapDataFileTypes fileType = YapDataFileTypes.Unknown;
        /// <summary>
        /// Shared by reference with the caller and the text list processor, so messages from either
        /// object land in the same list; build failures are appended here instead of propagating.
        /// </summary>
        List<string> errorList = null;
        string sourceName = String.Empty;
        YapLogController logController = null;
        Synenia.YapTools.YapArgs args = null;
        TextListExport.TextListProcessor textListProcessor = null;


        IYapDataInterfaceController dataInterfaceController = null;
        /// <summary>
        /// Creates the data interface controller from args on the first call and reuses that same
        /// instance on later calls.
        /// </summary>
        private void EnsureDataInterfaceController()
        {
            if (dataInterfaceController == null)
            {
                dataInterfaceController = new YapDataInterfaceController(args);
            }
        }

        public AdvertisementController(YapLogController logController, string sourceName, YapDataFileTypes fileType, List<string> errorList, Synenia.YapTools.YapArgs args)
        {
            this.logController = logController;
            this.sourceName = sourceName;
            this.fileType = fileType;
            this.errorList = errorList;
            this.args = args;

            textListProcessor = new TextListExport.TextListProcessor(this.logController, this.sourceName, this.fileType, this.errorList, this.args);
        }

        #region IYapAdvertisementController Members

        /// <summary>
        /// Every branch ends in an exception, including the default for an unlisted type, so
        /// reading advertisements is not available for any file type.
        /// </summary>
        public void Read(Hashtable data, IYapDataObjectFile dataFile)
        {
            
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:  // odczyt z XML
                    ReadFromXml(data, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:  // odczyt z urządzenia przez TCP
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    ReadFromDevice(data, dataFile);
                    break;
                case YapDataFileTypes.SM_ETH:   // odczyt z bazy danych
                case YapDataFileTypes.PelroRo_V1:   // odczyt z bazy danych (NET_File)
                    ReadFromDatabase(data, dataFile);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + fileType.ToString() + ".");
            }
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Lista komunikatów reklamowych odczytana.");
        }

        void ReadFromDatabase(Hashtable data, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt Advertisement nie jest obługiwany.");
        }

        void ReadFromXml(Hashtable data, IYapDataObjectFile dataFile)//XML
        {
            throw new Exception("Odczyt Advertisement nie jest obługiwany.");
        }

        /// <summary>
        /// Maps each exchange advertisement to a device file. LabelNumber is parsed into
        /// YapLabelTypes, TextNumber is copied, and each text line becomes a YapDigiDeviceString
        /// whose font text is parsed into YapFontSizeTypes. A file is appended only after all its
        /// lines convert, so a failing entry never leaves a partial file in digiFiles.
        /// </summary>
        void BuildAdvertisementFiles(List<YapDigiAbstractFile> digiFiles, List<IYapNETAdvertisement> advertisementList)
        {
            string  text= String.Empty;
            IYapNETAdvertisement currentAdvertisement = null;
            YapDigiAdvertisementFile advertisementFile = null;
            YapDigiDeviceString deviceString = null;
            // One try wraps the whole loop, so the first failure stops processing. For example,
            // take three advertisements where the second has font text that is not a
            // YapFontSizeTypes name: the first file is added, the error names the second's
            // TextNumber, and the third is never read.
            try
            {
                foreach (IYapNETAdvertisement advertisement in advertisementList)
                {
                    currentAdvertisement = advertisement;
                    advertisementFile = new YapDigiAdvertisementFile();
                    // Enum.Parse is case-sensitive here and also accepts numeric text even when it
                    // matches no declared member; null, empty or unknown text throws, and the
                    // catch below handles it.
                    advertisementFile.AdvertisementLabelNumber = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), advertisement.LabelNumber);
                    advertisementFile.AdvertisementNumber = advertisement.TextNumber;

                    foreach (IYapDataTextAndFont textLine in advertisement.TextLineList)
                    {
                        deviceString = new YapDigiDeviceString();
                        deviceString.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), textLine.Font);
                        deviceString.Text = textLine.Text;
                        advertisementFile.AdvertisementNames.Add(deviceString);
                    }

                    digiFiles.Add(advertisementFile);
                }
            }
            catch (Exception ex)
            {
                // currentAdvertisement holds the entry that was being processed when the exception
                // was raised, which identifies it in the message.
                errorList.Add("Błąd generowania listy komnunikatów reklamowych: " + ex.Message + " Advertisement: " + currentAdvertisement.TextNumber);
            }
        }

        void ReadFromDevice(Hashtable data, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt Advertisement nie jest obługiwany.");
        }

        

        /// <summary>
        /// Appends to the caller's list and does not replace it. The logged count is the list's
        /// total afterwards, so it includes any files the caller had already put there. A file type
        /// not listed in the switch matches no case, so nothing is built and no exception is
        /// raised.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Generowanie komunikatów reklamowych.");
            
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:  // XML
                    WriteFromXml(digiFiles, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:  // urządzenie przez TCP
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    WriteFromDevice(digiFiles, dataFile);
                    break;
                case YapDataFileTypes.SM_ETH:   // baza danych
                case YapDataFileTypes.PelroRo_V1:   // baza danych
                    WriteFromDatabase(digiFiles, dataFile);
                    break;
            }
            
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Odczytano " + digiFiles.Count + " pozycji.");
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Lista komunikatów reklamowych wygenerowana.");
        }

        void WriteFromDatabase(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            throw new Exception("Zapis Advertisement nie jest obługiwany.");
        }
        void WriteFromDevice(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt Advertisement nie jest obługiwany.");
        }
        /// <summary>
        /// Assumes the data object implements IYapNET_File; any other type makes the cast throw,
        /// and nothing here catches it.
        /// </summary>
        void WriteFromXml(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)//XML
        {
            BuildAdvertisementFiles(digiFiles, ((IYapNET_File)(dataFile)).AdvertisementList);
        }
        #endregion
    }
}
