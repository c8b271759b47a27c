/*
 * Builds the numbered list of slaughterhouses for a YapNET device file, with each slaughterhouse
 * linked to its country's number. ZaladujListeSlaughterhouse collects each traceability item's
 * SlaughterHouse entry through TextListHelper.FindOrAddText, and ConvertToTextAndFont caches that
 * list. For the YapNET type, Write calls GenerujDlaXML. It reloads the list, runs the country
 * conversion so each item carries its country index, then emits one YapDigiSlaughterhouseFile per
 * entry, numbered from 1. Failures inside generation go to the caller's error list, which the
 * country handler shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

using Synenia.Driver.TextFontFileAdapters;
using Synenia.Driver.TextFontFileConverters;
using CountryListExport;
using TextListUtilities;

using Synenia.YapLog;
using Synenia.YapTools;

namespace TraceabilitySlaughterhouse
{
    partial class SlaughterhouseListFile : ITextAndFontFileAdapter
    {
        #region Konstruktory.
        /// <summary>
        /// The type given here fixes the Read and Write branches, and Errors collects failure
        /// messages in place of exceptions.
        /// </summary>
        public SlaughterhouseListFile(YapLogController yapLog, string AppName, YapDataFileTypes Type, List<string> Errors, YapArgs args)
        {
            LogKontroler = yapLog;
            KontrolerNazwa = AppName;
            Typ = Type;
            Bledy = Errors;
            args_ = args;
        }
        #endregion

        #region Definicje zmiennych.
        private YapDataFileTypes Typ = YapDataFileTypes.Unknown;
        private List<string> Bledy = null;
        private String KontrolerNazwa = String.Empty;
        private YapLogController LogKontroler = null;
        /// <summary>
        /// Holds the slaughterhouse entries. It is null until first loaded and is replaced on each
        /// YapNET Write.
        /// </summary>
        private List<IYapDataTextAndFont> aktywneSlaughterhouses = null;
        private YapArgs args_ = null;
        #endregion

        #region Pobranie danych
        public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile YapDataObject)
        {
            // The list is loaded once. Later calls ignore the data object passed in and return the
            // cached list.
            if (aktywneSlaughterhouses == null)
            {
                aktywneSlaughterhouses = ZaladujListeSlaughterhouse(YapDataObject);
            }
            return aktywneSlaughterhouses;
        }
        #endregion

        #region Odczyt z pliku.
        public void Read(Hashtable hs, IYapDataObjectFile YapDataObject)
        {
            // No case is listed, so any file type throws here with the type name in the message.
            switch (Typ)
            {
                default:
                    throw new Exception("Nieznany typ obiektu: " + Typ.ToString() + ".");
            }
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Lista miejsc rozioru odczytana.");
        }
        #endregion

        #region Zapis do pliku.
        public void Write(List<YapDigiAbstractFile> yapDataList, IYapDataObjectFile YapDataObject)
        {
            //Stworzenie danych.
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Generowanie listy miejsc rozioru.");
            // Other file types produce no records.
            switch (Typ)
            {
                case YapDataFileTypes.YapNET:
                    GenerujDlaXML(yapDataList, YapDataObject);
                    break;
                default:
                    break;
            }
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Odczytano " + yapDataList.Count + " pozycji.");
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Lista miejsc rozioru wygenerowana.");
        }

        private List<IYapDataTextAndFont> ZaladujListeSlaughterhouse(IYapDataObjectFile YapDataObject)
        {
            // The cast below throws InvalidCastException for a data object that is not an
            // IYapNET_File. GenerujDlaXML calls this method outside its try, so that exception
            // reaches Write's caller.
            List<IYapDataTextAndFont> returnList = new List<IYapDataTextAndFont>();
            int index = -1;
            //Pobranie danych.
            foreach (IYapNETTraceabilityItem item in ((IYapNET_File)YapDataObject).TraceabilityList)
            {
                // Each item's SlaughterHouse value is passed as it is, with no new object created
                // here. GenerujDlaXML later matches list entries back to items with ==.
                index = TextListHelper.FindOrAddText(returnList, item.SlaughterHouse);
            }
            return returnList;
        }

        #region Generowanie w formacie xml.
        private void GenerujDlaXML(List<YapDigiAbstractFile> yapDataList, IYapDataObjectFile YapDataObject)
        {
            //Pobranie danych.
            aktywneSlaughterhouses = ZaladujListeSlaughterhouse(YapDataObject);
            // The country handler shares this writer's error list, so its failures land in the
            // same collection. Its conversion stores on each traceability item the index of its
            // slaughterhouse's country in the country list.
            ITextAndFontFileConverter countryConvert = new CountryListHandler(LogKontroler, KontrolerNazwa, Typ, Bledy, args_);
            // This call runs outside the try, so an exception from the country conversion reaches
            // Write's caller rather than the error list. It must come before the loop, which reads
            // the country index it sets.
            countryConvert.ConvertToTextAndFont(YapDataObject);

            YapDigiSlaughterhouseFile dataFile = null;
            string slaughterhouseLTextString = "";
            try
            {
                var type = YapDataObject.Type;
                // Any data type other than MiejscaUboju falls to the else and is reported through
                // the catch as an error-list entry.
                if (type == YapDataTypes.MiejscaUboju)
                {
                    #region Przygotowanie danych dla xml.
                    int index = 1;
                    foreach (IYapDataTextAndFont slaughterhouse in aktywneSlaughterhouses)
                    {
                        dataFile = new YapDigiSlaughterhouseFile();
                        // Enum.Parse throws ArgumentException when the entry's font is not a
                        // YapFontSizeTypes name. The catch records that failure, and records
                        // already added stay in yapDataList.
                        dataFile.SlaughterhouseName = new YapDigiDeviceString(slaughterhouse.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), slaughterhouse.Font));
                        // Numbers follow list order: the first slaughterhouse is 1. For the link
                        // below, Find returns the first item whose SlaughterHouse is this same
                        // entry, since == on interface types compares references. If none matches,
                        // Find returns null and the dereference throws into the catch. A country
                        // index of 0 gives a link of 1.
                        dataFile.SlaughterhouseNumber = index;
                        // The link is the number of this slaughterhouse's country, its index in the
                        // country list plus one, as the country records are numbered from 1.
                        dataFile.LinkedSlaughterhouseCountry = ((IYapNET_File)YapDataObject).TraceabilityList.Find(item => item.SlaughterHouse == slaughterhouse).SlaughterHouseCountryID + 1;
                        
                        yapDataList.Add(dataFile);
                        index++;
                    }
                    #endregion
                }
                else
                {
                    throw new Exception("Nieznany typ danych dla generowania danych dla miejsc uboju: " + YapDataObject.Type);
                }
            }
            catch (Exception ex)
            {
                Bledy.Add("Błąd generowania listy miejsc uboju: (" + Typ.ToString() + "):(" + slaughterhouseLTextString + "): " + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
