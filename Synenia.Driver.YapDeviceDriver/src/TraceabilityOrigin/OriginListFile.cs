/*
 * Builds the numbered list of traceability origin kinds for a YapNET device file.
 * ZaladujListeTypowPochodzenia turns each traceability item's Kind into a text-and-font entry with
 * font S1 and collects the entries through TextListHelper.FindOrAddText. ConvertToTextAndFont
 * caches that list on first use. Write rebuilds the list and, for the YapNET type, GenerujDlaXML
 * turns each entry into a YapDigiTraceabilityTypeFile numbered from 1. Failures during generation
 * are appended as messages to the caller's error list, not thrown.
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

using Synenia.Driver.TextFontFileReaders;
using TextListUtilities;

using Synenia.YapLog;
using Synenia.YapTools;

namespace TraceabilityOrigin
{
    partial class OriginListFile : ITextAndFontFileReader
    {
        #region Konstruktory.
        /// <summary>
        /// The type given here decides which branch Read and Write take, and Errors is the caller's
        /// list that receives generation failures.
        /// </summary>
        public OriginListFile( YapLogController yapLog, string AppName, YapDataFileTypes Type, List<string> Errors, YapArgs args )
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
        private YapArgs args_ = null;
        /// <summary>
        /// Holds the origin-kind entries. It is null until ConvertToTextAndFont or a YapNET Write
        /// fills it, and each YapNET Write replaces it.
        /// </summary>
        private List<IYapDataTextAndFont> aktywneTypyPochodzenia = null;
        #endregion

        #region Odczyt z pliku.
        public void Read(Hashtable hs, IYapDataObjectFile YapDataObject)
        {
            // The switch has no case, so every file type reaches default and throws with the
            // type's name in the message.
            switch (Typ)
            {
                default:
                    throw new Exception("Nieznany typ obiektu: " + Typ.ToString() + ".");
            }
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Lista typu pochodzenia odczytana.");
        }
        #endregion

        #region Pobranie danych
        public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile YapDataObject){
            // Only the first call loads the list. Later calls return the same list even when given
            // a different data object, until a YapNET Write replaces it.
            if (aktywneTypyPochodzenia == null) {
                aktywneTypyPochodzenia = ZaladujListeTypowPochodzenia(YapDataObject);
            }
            return aktywneTypyPochodzenia;
        }

        #endregion
        #region Zapis do pliku.
        public void Write(List<YapDigiAbstractFile> yapDataList, IYapDataObjectFile YapDataObject)
        {
            //Stworzenie danych.
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Generowanie listy typu pochodzenia.");
            // Only the YapNET type generates records. Any other type leaves yapDataList unchanged,
            // though both log lines are still written.
            switch (Typ)
            {
                case YapDataFileTypes.YapNET:
                    GenerujDlaXML(yapDataList, YapDataObject);
                    break;
                default:
                    break;
            }
            // The count covers the whole list, so records that were already in it before this call
            // are included.
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Odczytano " + yapDataList.Count + " pozycji.");
            LogKontroler.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, KontrolerNazwa, "", "", "Lista typu pochodzenia wygenerowana.");
        }

        private List<IYapDataTextAndFont> ZaladujListeTypowPochodzenia(IYapDataObjectFile YapDataObject){
            List<IYapDataTextAndFont> returnList = new List<IYapDataTextAndFont>();
            int index = -1;
            YapDataInterfaceController dataInterface = new YapDataInterfaceController(args_);
            //Pobranie danych.
            foreach(IYapNETTraceabilityItem item in ((IYapNET_File)YapDataObject).TraceabilityList){
                IYapDataTextAndFont textAndFont = (IYapDataTextAndFont)dataInterface.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                // The fixed font name must be a YapFontSizeTypes member name, because
                // GenerujDlaXML parses it with Enum.Parse.
                textAndFont.Font = "S1";
                textAndFont.Text = item.Kind;
                index = TextListHelper.FindOrAddText(returnList, textAndFont);
            }
            return returnList;
        }

        #region Generowanie w formacie xml.
        private void GenerujDlaXML(List<YapDigiAbstractFile> yapDataList, IYapDataObjectFile YapDataObject)
        {
            //Pobranie danych.
            aktywneTypyPochodzenia = ZaladujListeTypowPochodzenia(YapDataObject);

            YapDigiTraceabilityTypeFile dataFile = null;
            string activTypeString = "";
            // Records added before a failure stay in yapDataList; the catch only adds a message.
            try
            {
                var type = YapDataObject.Type;
                if (type == YapDataTypes.TypPochodzenia)
                {
                    #region Przygotowanie danych dla xml.
                    // Numbers follow list order starting at 1: with kinds A and B, A becomes type
                    // 1 and B becomes type 2.
                    int index = 1;
                    foreach (IYapDataTextAndFont typPochodzenia in aktywneTypyPochodzenia)
                    {
                        dataFile = new YapDigiTraceabilityTypeFile();
                        dataFile.TypeName = new YapDigiDeviceString(typPochodzenia.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), typPochodzenia.Font));
                        dataFile.TypeNumber = index;
                        
                        yapDataList.Add(dataFile);
                        index++;
                    }
                    #endregion
                }
                else
                {
                    // The exception is thrown here so that the catch below turns a wrong data type
                    // into an error-list entry instead of an exception for the caller.
                    throw new Exception("Nieznany typ danych dla generowania danych dla typów pochodzenia: " + YapDataObject.Type);
                }
            }
            catch (Exception ex)
            {
                Bledy.Add("Błąd generowania listy typów pochodzenia: (" + Typ.ToString() + "):(" + activTypeString + "): " + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
