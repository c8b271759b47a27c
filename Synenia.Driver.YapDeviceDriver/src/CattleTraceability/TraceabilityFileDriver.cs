/*
 * Builds device traceability records from a traceability data object, one record per source item,
 * and refuses to read such data back. Write picks a branch from the data file type given to the
 * constructor. For the YapNET type it calls WriteLobster, which first builds seven dictionary
 * lists through separate handler classes: countries, breeds, categories, cutting halls,
 * slaughterhouses, types and kinds. It then turns each item's text fields into 1-based numbers in
 * the matching list. Every handler gets the same log, localization, file type, error list and
 * arguments, and failures during record generation go into the shared error list instead of being
 * thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using BreedExport;
using CountryListExport;
using CuttingHallLists;
using OriginCategoryExport;
using SpeciesLists;
using TextListUtilities;
using TraceabilityOrigin;
using TraceabilitySlaughterhouse;
using Synenia.Driver.FileReaderWriterContracts;
using Synenia.Driver.TextFontFileAccessors;
using Synenia.Driver.TextFontFileAdapters;
using Synenia.Driver.TextFontFileBridges;
using Synenia.Driver.TextFontFileConverters;
using Synenia.Driver.TextFontFileHandlers;
using Synenia.Driver.TextFontFileProcessors;
using Synenia.Driver.TextFontFileReaders;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;

// ReSharper disable RedundantUsingDirective

namespace CattleTraceability
{
    /// <summary>
    /// Operacje na listach identyfikacyjnych
    /// </summary>
    internal partial class TraceabilityFileDriver : IFileReaderWriter
    {
        /// <summary>
        /// Chooses the branch in Read and Write, is passed to every dictionary handler, and appears
        /// in error messages.
        /// </summary>
        private YapDataFileTypes _dataFileType;
        /// <summary>
        /// Error list owned by the caller. WriteLobster appends to it when generation fails, and
        /// each dictionary handler receives this same instance.
        /// </summary>
        private List<string> _errors;
        private string _localization;
        private YapLogController _log;
        private YapArgs _args;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="log">Log aplikacji</param>
        /// <param name="localization">Lokalizacja</param>
        /// <param name="dataFileType">Typ pliku danych</param>
        /// <param name="errors">Lista błędów</param>
        /// <param name="args">Argumenty</param>
        public TraceabilityFileDriver(YapLogController log, string localization, YapDataFileTypes dataFileType, List<string> errors, YapArgs args)
        {
            _dataFileType = 0;
            _localization = string.Empty;
            _log = log;
            _localization = localization;
            _dataFileType = dataFileType;
            _errors = errors;
            _args = args;
        }

        /// <summary>
        /// Odczyt danych z identyfikacji
        /// </summary>
        public void Read(Hashtable hashData, IYapDataObjectFile dataObject)
        {
            // There is no case for any file type, so every call ends in the exception below, whose
            // message contains the file type name.
            switch(_dataFileType)
            {
                //Lobster
                //Lobster CS20
                //Lobster CS21
                //Nieznany
                default:
                    throw new Exception("Nieznany typ obiektu: " + _dataFileType.ToString() + ".");
            }

            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _localization, "", "", "Lista danych identyfikacji odczytana.");
        }
                
        /// <summary>
        /// Generowanie danych dla listy identyfikacyjnej
        /// </summary>
        /// <param name="digiFiles">Lista plików na urządzeniu</param>
        /// <param name="dataObject">Obiekt z listą identyfikacji</param>
        public void Write(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataObject)
        {
            //Generowanie
            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _localization, "", "", "Generowanie listy danych identyfikacji.");
            // Only YapNET produces records. Any other file type skips generation, writes just the
            // log entries below and leaves digiFiles unchanged.
            switch (_dataFileType)
            {
                //Identyfikacja Lobster
                case YapDataFileTypes.YapNET:
                    WriteLobster(digiFiles, dataObject);
                    break;

                //Identyfikacja Lobster CS20
                //Identyfikacja Lobster CS21
            }

            // The count covers the whole digiFiles list, so records that were in it before this
            // call are included.
            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _localization, "", "",
                "Odczytano " + digiFiles.Count + " pozycji.");

            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _localization, "", "", "Lista danych identyfikacji wygenerowana.");
        }
        
        /// <summary>
        /// Odczyt słownika ras
        /// </summary>
        private List<IYapDataTextAndFont> ReadBreeds(IYapDataObjectFile dataObject)
        {
            // Each Read helper builds a handler for one dictionary from the same five shared
            // constructor values and returns that handler's text-and-font list for the data
            // object. WriteLobster passes these lists to TextListHelper.FindOrAddText.
            ITextAndFontFileProcessor dicList = new BreedFileController(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika kategorii
        /// </summary>
        private List<IYapDataTextAndFont> ReadCategories(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileBridge dicList = new OriginCategoryListHandler(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika krajów
        /// </summary>
        private List<IYapDataTextAndFont> ReadCountries(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileConverter dicList = new CountryListHandler(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika rozbieralni
        /// </summary>
        private List<IYapDataTextAndFont> ReadCuttingHalls(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileAccessor dicList = new CuttingHallFileHandler(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika gatunków
        /// </summary>
        private List<IYapDataTextAndFont> ReadKinds(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileHandler dicList = new SpeciesFileHandler(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika ubojni
        /// </summary>
        private List<IYapDataTextAndFont> ReadSlaughterhouses(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileAdapter dicList = new SlaughterhouseListFile(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
        /// <summary>
        /// Odczyt słownika typów
        /// </summary>
        private List<IYapDataTextAndFont> ReadTypes(IYapDataObjectFile dataObject)
        {
            ITextAndFontFileReader dicList = new OriginListFile(_log, _localization, _dataFileType, _errors, _args);
            return dicList.ConvertToTextAndFont(dataObject);
        }
                
        /// <summary>
        /// Generowanie listy obiektów Lobster
        /// </summary>
        /// <param name="digiFiles">Lista plików w urządzeniu</param>
        /// <param name="dataObject">Obiekt z listą identyfikacji</param>
        private void WriteLobster(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataObject)
        {
            //Listy
            var countries = ReadCountries(dataObject);
            // All seven lists are built before the try block, so an exception thrown while
            // building one of them reaches the caller of Write instead of going into _errors.
            var breeds = ReadBreeds(dataObject);
            var categories = ReadCategories(dataObject);
            var cuttingHalls = ReadCuttingHalls(dataObject);
            var slaughterhouses = ReadSlaughterhouses(dataObject);
            var types = ReadTypes(dataObject);
            var kinds = ReadKinds(dataObject);

            //Generowanie jednego elementu
            YapDigiTraceabilityFile digiFileYapNET;
            string identyf = "";
            // Factory that creates the text-and-font wrappers for the plain string fields
            // Category, Kind and Type.
            YapDataInterfaceController api = new YapDataInterfaceController(_args);

            // Any exception from here on is caught below, including the one for an unknown data
            // type. Records already added to digiFiles stay there, and the remaining items are not
            // processed.
            try
            {
                switch (dataObject.Type)
                {
                    //YapNET
                    case YapDataTypes.PochodzenieDaneIdentyfikacji:
                        // Only this data type is accepted, and the object must then implement
                        // IYapNET_File. A failed cast also ends in the catch block.
                        var yapnetFile = (IYapNET_File)dataObject;
                        // Sequential record number that follows the order of TraceabilityList: the
                        // first item gets 1, the second 2, and so on.
                        int counter = 1;
                        IYapDataTextAndFont tempTxt = null;

                        foreach (IYapNETTraceabilityItem item in yapnetFile.TraceabilityList)
                        {
                            digiFileYapNET = new YapDigiTraceabilityFile();
                            // The helper's result is shifted by one so that numbering starts at 1;
                            // for example, a result of 0 gives country number 1. Born, origin,
                            // cutting, fattening and slaughter countries all look up in the same
                            // countries list.
                            digiFileYapNET.BornCountry = TextListHelper.FindOrAddText(countries, item.BornCountry) + 1;
                            digiFileYapNET.Breeds.Add(TextListHelper.FindOrAddText(breeds, item.Breed) + 1);

                            // Category is a plain string, so it is wrapped in a new text-and-font
                            // object with font "S1" before the lookup. Kind and Type below are
                            // handled the same way.
                            tempTxt = (IYapDataTextAndFont)api.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                            tempTxt.Font = "S1";
                            tempTxt.Text = item.Category;
                            digiFileYapNET.CategoryNumber = TextListHelper.FindOrAddText(categories, tempTxt) + 1;
                            digiFileYapNET.CountryOfOrigin = TextListHelper.FindOrAddText(countries, item.CountryOfOrigin) + 1;

                            // Each cutting hall entry adds one cutting country number and one
                            // cutting hall number, so CuttingCountries and CuttingHalls grow
                            // together and keep matching positions.
                            foreach (IYapNETCuttingHallsItem cuttingHallsItem in item.CuttingHallsList)
                            {
                                digiFileYapNET.CuttingCountries.Add(TextListHelper.FindOrAddText(countries, cuttingHallsItem.Country) + 1);
                                digiFileYapNET.CuttingHalls.Add(TextListHelper.FindOrAddText(cuttingHalls, cuttingHallsItem.CuttingHall) + 1);
                            }

                            digiFileYapNET.EarTag = item.EarTag;
                            // The text is parsed with Polish culture rules, which decide day-month
                            // order and separators. Text that cannot be parsed throws and stops
                            // generation through the catch block. ReferenceDate below is parsed
                            // the same way.
                            digiFileYapNET.EatDate =
                                Convert.ToDateTime(item.EatDate, new CultureInfo("pl-PL"));
                            
                            foreach (IYapDataTextAndFont fattenItem in item.FattenCountries)
                            {
                                digiFileYapNET.FattenCountries.Add(TextListHelper.FindOrAddText(countries, fattenItem) + 1);
                            }

                            digiFileYapNET.GTINNumber = item.GtinNumber;

                            tempTxt = (IYapDataTextAndFont)api.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                            tempTxt.Font = "S1";
                            tempTxt.Text = item.Kind;
                            digiFileYapNET.KindNumber = TextListHelper.FindOrAddText(kinds, tempTxt) + 1;

                            // When the text is empty, LinkedGTINNumber keeps its default.
                            // Otherwise the text must be a whole number that fits in an Int32, or
                            // Convert.ToInt32 throws and generation stops.
                            if (item.LinkedGTINNumber != "")
                            {
                                digiFileYapNET.LinkedGTINNumber = Convert.ToInt32(item.LinkedGTINNumber);
                            }

                            digiFileYapNET.LotNumber = item.LotNumber;
                            digiFileYapNET.Number = counter;
                            digiFileYapNET.ReferenceCode = item.ReferenceCode;
                            digiFileYapNET.ReferenceDate =
                                Convert.ToDateTime(item.ReferenceDate, new CultureInfo("pl-PL"));
                            // ReferenceType, and TraceLink below, are written as 0 for every
                            // record.
                            digiFileYapNET.ReferenceType = 0;
                            digiFileYapNET.SlaughterCountry = TextListHelper.FindOrAddText(countries, item.SlaughterHouseCountry) + 1;
                            digiFileYapNET.Slaughterhouse = TextListHelper.FindOrAddText(slaughterhouses, item.SlaughterHouse) + 1;
                            digiFileYapNET.TraceLink = 0;

                            tempTxt = (IYapDataTextAndFont)api.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                            tempTxt.Font = "S1";
                            tempTxt.Text = item.Type;
                            digiFileYapNET.TypeNumber = TextListHelper.FindOrAddText(types, tempTxt) + 1;

                            digiFileYapNET.Weight = item.Weight;

                            digiFileYapNET.ContactReference = item.ContactReference;
                            digiFileYapNET.SupplierAddress1 = item.SupplierAddress1;
                            digiFileYapNET.SupplierAddress2 = item.SupplierAddress2;
                            digiFileYapNET.SupplierCode = item.SupplierCode;
                            digiFileYapNET.SupplierName = item.SupplierName;

                            // The record is added only after all its fields are set, so an item
                            // that fails part-way never reaches digiFiles.
                            digiFiles.Add(digiFileYapNET);

                            counter += 1;
                        }
                        break;

                    default:
                        // This is thrown inside the try, so the caller sees it only as a message
                        // in _errors, not as an exception.
                        throw new Exception("Nieznany typ danych dla generowania danych dla danych identyfikacji: " + dataObject.Type);
                }
            }
            catch (Exception e)
            {
                // The message holds the data file type and the exception text. The exception is
                // not rethrown, so Write goes on to its log entries as if generation had finished.
                _errors.Add("Błąd generowania danych identyfikacji: (" + _dataFileType.ToString() + "):(" + identyf + "): " + e.Message);
            }
        }
    }
}
