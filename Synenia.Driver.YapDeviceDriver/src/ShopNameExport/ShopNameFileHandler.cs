/*
 * Builds device shop-name files from a data file's shop name list or config parameters and appends
 * them to a list the caller supplies; reading shop names is not supported. Read and Write pick a
 * branch by the file type fixed in the constructor. Every Read branch throws. On the Write side,
 * the YapNET, Brarito and PelroRo types go through CommonWrite, and SM_ETH throws. CommonWrite
 * catches its own failures and appends them to the shared error list, so the caller has to check
 * that list after Write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDevice;
using Synenia.License;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapMainDevicesController;
using Synenia.Driver.YapDeviceDriver;

namespace ShopNameExport
{
    class ShopNameFileHandler: Synenia.Driver.FileWriterReaders.IFileWriterReader
    {
        private YapDataFileTypes fileType = YapDataFileTypes.Unknown;
        private List<string> errors = null;
        private string sourceName = string.Empty;
        private YapLogController logController = null;
        private YapArgs args = null;
        public ShopNameFileHandler(YapLogController logger, string source, YapDataFileTypes type, List<string> errorList, YapArgs arguments)
        {
            logController = logger;
            sourceName = source;
            fileType = type;
            errors = errorList;
            args = arguments;
        }//ShopNameFileHandler

        /// <summary>
        /// Every branch, the default included, ends in an exception, so callers have to treat Read
        /// as unsupported for all file types.
        /// </summary>
        public void Read(Hashtable items, IYapDataObjectFile dataFile)
        {
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:
                    GNX_Read(items, dataFile);
                    break;
                case YapDataFileTypes.SM_ETH:
                    GX_Read(items, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    NoSaveOrRead(items, dataFile);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + fileType.ToString() + ".");
            }
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista nazw sklepu odczytana.");
        }

        /// <summary>
        /// Unlike Read, this switch has no default: an unlisted type adds nothing and records no
        /// error, and both log entries are still written. The logged count is the size of the whole
        /// list, not just what this call added.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Generowanie listy nazw sklepu.");
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:
                    GNX_Write(boFiles, dataFile);
                    break;
                case YapDataFileTypes.SM_ETH:
                    // This throw happens outside CommonWrite's try, so it reaches the caller
                    // directly and does not go into the error list.
                    GX_Write(boFiles, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    // These types go through CommonWrite. Their config parameters load only when
                    // the data file is an IYapLanvovo_File or IYapNET_File; otherwise CommonWrite
                    // records a null-reference error.
                    NoSaveOrRead(boFiles, dataFile);
                    break;
            }//switch
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Odczytano " + boFiles.Count.ToString() + " pozycji.");
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista nazw sklepu wygenerowana.");
        }

        private void GNX_Read(Hashtable items, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }
        private void NoSaveOrRead(Hashtable items, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }
        private void GX_Read(Hashtable items, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt nazwy sklepu nie jest obsługiwany.");
        }

        /// <summary>
        /// This overload takes a list and writes, while the Hashtable overload above takes a
        /// Hashtable and throws.
        /// </summary>
        private void NoSaveOrRead(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            CommonWrite(boFiles, dataFile);
        }
        private void GX_Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            throw new Exception("Zapis nazw sklepów nie jest obsługiwana.");
        }
        private void GNX_Write(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            CommonWrite(boFiles, dataFile);
        }


        /// <summary>
        /// Each source decides which member is loaded. An IYapNET_File with type ShopName supplies
        /// the list, any other type supplies config parameters, and an IYapLanvovo_File always
        /// supplies config parameters. All other combinations leave both null.
        /// </summary>
        private void CommonWrite(List<YapDigiAbstractFile> boFiles, IYapDataObjectFile dataFile)
        {
            IList<IYapNETShopName> shopNameList = null;
            IYapNETConfigParams configParams = null;
            YapDigiShopNameFile boDigiShopNameFile;

            if (dataFile is IYapNET_File)
            {
                switch (dataFile.Type)
                {
                    case YapDataTypes.ShopName:
                        shopNameList = (dataFile as IYapNET_File).ShopNameList;
                        break;
                    default:
                        configParams = (dataFile as IYapNET_File).ConfigParams;
                        break;
                }
            }
            else if (dataFile is IYapLanvovo_File)
            {
                configParams = (dataFile as IYapLanvovo_File).ConfigParams;
            }

            string itemName = "";
            try
            {
                // A null list or config parameters (for example ShopName from an
                // IYapLanvovo_File) leads to a NullReferenceException. The catch below records it
                // as an error, and nothing is thrown to the caller.
                switch (dataFile.Type)
                {
                    // The ConfigPrams type always produces exactly one file, numbered 1, holding
                    // two lines taken from the config parameters.
                    case YapDataTypes.ConfigPrams:
                        boDigiShopNameFile = new YapDigiShopNameFile();
                        boDigiShopNameFile.ShopNumber = 1;

                        // The font is converted by name, so Font.ToString() has to parse as a
                        // YapFontSizeTypes value. If it does not, Enum.Parse throws
                        // ArgumentException, the catch records it, and no file is added, because
                        // the Add comes after both lines.
                        boDigiShopNameFile.Names.Add(new YapDigiDeviceString(configParams.ShopNameLine1.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), configParams.ShopNameLine1.Font.ToString())));
                        boDigiShopNameFile.Names.Add(new YapDigiDeviceString(configParams.ShopNameLine2.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), configParams.ShopNameLine2.Font.ToString())));

                        boFiles.Add(boDigiShopNameFile);

                        break;
                    // The ShopName type produces one file per list entry, numbered by
                    // ShopNameNumber, holding one device string per text line in list order. An
                    // empty list adds nothing and records no error.
                    case YapDataTypes.ShopName:
                        foreach (IYapNETShopName ShopName in shopNameList)
                        {
                            boDigiShopNameFile = new YapDigiShopNameFile();
                            boDigiShopNameFile.ShopNumber = ShopName.ShopNameNumber;

                            // A parse failure stops the whole loop, but files already added stay
                            // in boFiles. For example, with three shop names and a bad font in the
                            // second, only the first is added and one error is recorded.
                            foreach (IYapDataTextAndFont ShopNameLine in ShopName.TextLineList)
                                boDigiShopNameFile.Names.Add(new YapDigiDeviceString(ShopNameLine.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), ShopNameLine.Font.ToString())));

                            boFiles.Add(boDigiShopNameFile);
                        }//foreach
                        break;
                    default:
                        // Any other data type throws here, and the catch below records it; nothing
                        // is added.
                        throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + dataFile.Type.ToString());
                }//switch
            }
            catch (Exception exc)
            {
                // The message includes the constructor's file type and the exception text. Only
                // one error is recorded per call, however many entries were left unprocessed.
                errors.Add("Błąd generowania nazwy sklepu: (" + fileType.ToString() + "):(" + itemName + "): " + exc.Message);
            }
        }//CommonWrite
    }//ShopNameFileHandler
}//ShopNameExport
