/*
 * Builds the country list sent to the device from a YapNET file's traceability items.
 * getCountryData goes through every item and gathers its birth, origin, fattening, cutting-hall
 * and slaughterhouse countries into one list through TextListHelper.FindOrAddText. It also writes
 * the returned IDs back onto that item. ConvertToTextAndFont builds and caches that list on its
 * first call. For YapNET handlers, Write rebuilds the list and turns each entry into a numbered
 * YapDigiCountryFile line appended to the caller's list, and generation failures are added to the
 * problem list given to the constructor instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TextListUtilities;
using Synenia.Driver.TextFontFileConverters;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace CountryListExport
{
    internal partial class CountryListHandler : ITextAndFontFileConverter
    {
        #region #### ATRYBUTY ####
        /// <summary>
        /// Cached country list, null until ConvertToTextAndFont or writeGeneratorNET fills it, and
        /// replaced by every write.
        /// </summary>
        private List<IYapDataTextAndFont> countryData = null;
        private YapDataFileTypes type;
        /// <summary>
        /// The same list object the caller passed to the constructor, so generation errors appended
        /// here are visible to the caller after Write returns.
        /// </summary>
        private List<string> errorList;
        private string controllerName;
        private YapLogController log;
        private YapArgs yapDataInterfaceArgs;
        #endregion

        #region #### METODY ####
        //################################################# NOWE ##################################################
        public CountryListHandler(YapLogController logController, string controllerName, YapDataFileTypes type, List<string> fileProblemList, YapArgs yapDataInterfaceArgs)
        {
            this.countryData = null;
            this.type = YapDataFileTypes.Unknown;
            this.controllerName = string.Empty;

            this.log = logController;
            this.controllerName = controllerName;
            this.type = type;
            this.errorList = fileProblemList;
            this.yapDataInterfaceArgs = yapDataInterfaceArgs;
        }

        public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile yapFile)
        {
            IYapDataObjectFile sourceFile = yapFile;
            // Only the first call builds the list; later calls return the same cached instance
            // even when a different file is passed, until writeGeneratorNET replaces it.
            if (this.countryData == null)
            {
                this.countryData = getCountryData(sourceFile);
            }
            return this.countryData;
        }

        //################################################ READ ###################################################
        //# Publiczne #
        public void Read(Hashtable cachePointers, IYapDataObjectFile fileObject)
        {
            Hashtable pointers = cachePointers;
            IYapDataObjectFile sourceFile = fileObject;

            switch (this.type)
            {
                default:
                    throw new Exception("Nieznany typ obiektu: " + this.type.ToString() + ".");
            }
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Lista krajów odczytana.");
        }

        //################################################ WRITE ##################################################
        //# Publiczne #
        public void Write(List<YapDigiAbstractFile> targetList, IYapDataObjectFile fileObject)
        {
            List<YapDigiAbstractFile> digiCountryLines = targetList;
            IYapDataObjectFile dataObjectFile = fileObject;
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Generowanie listy krajów.");
            // Only YapNET handlers produce lines; any other type skips generation without error
            // but still logs the count below.
            switch (this.type)
            {
                case YapDataFileTypes.YapNET:
                    {
                        this.writeGeneratorNET(digiCountryLines, dataObjectFile);
                        break;
                    }
            }
            // This counts the whole target list, so it includes lines that were already in it
            // before this call.
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Odczytano " + digiCountryLines.Count + " pozycji.");
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Lista krajów wygenerowana.");
        }
        //# Prywatne #

        //##################################################### YAP DATA ####################################################
        //################################################ CACHE ################################################
        private List<IYapDataTextAndFont> getCountryData(IYapDataObjectFile yapFile)
        {
            IYapDataObjectFile sourceFile = yapFile;
            List<IYapDataTextAndFont> countryCacheData = new List<IYapDataTextAndFont>();

            // The cast throws InvalidCastException for a file that is not an IYapNET_File, and
            // nothing here catches it; from writeGeneratorNET this runs before its try block, so
            // it also escapes Write. Each item is updated in place, with its ID fields set from
            // this freshly built list.
            foreach (IYapNETTraceabilityItem item in ((IYapNET_File)(sourceFile)).TraceabilityList)
            {
                //Miejsce urodzenia
                item.BornCountryID = TextListHelper.FindOrAddText(countryCacheData, item.BornCountry);
                //Kraj pochodzenia
                item.CountryOfOriginID = TextListHelper.FindOrAddText(countryCacheData, item.CountryOfOrigin);
                //Tuczona - przerzuty
                item.FattenCountriesListID.Clear();
                foreach (IYapDataTextAndFont countryTextAndFont in item.FattenCountries)
                {
                    // IDs are cleared above and then appended, so calling this again on the same
                    // items rebuilds the fattening IDs.
                    item.FattenCountriesListID.Add(TextListHelper.FindOrAddText(countryCacheData, countryTextAndFont));
                }
                //Tuczona - ubojnie
                foreach (IYapNETCuttingHallsItem hall in item.CuttingHallsList)
                {
                    // Cutting-hall countries go into the same ID list as fattening countries,
                    // after them; two fattening countries and one hall give three IDs in that
                    // order.
                    item.FattenCountriesListID.Add(TextListHelper.FindOrAddText(countryCacheData, hall.Country));
                }
                //Miejsce ubojni
                item.SlaughterHouseCountryID = TextListHelper.FindOrAddText(countryCacheData, item.SlaughterHouseCountry);
            }
            return countryCacheData;
        }

        //################################################ GENERATE #############################################
        //################################## NET ####################################################################
        private void writeGeneratorNET(List<YapDigiAbstractFile> digiCountryLines, IYapDataObjectFile dataObjectFile)
        {
            List<YapDigiAbstractFile> local = digiCountryLines;
            IYapDataObjectFile objectsData = dataObjectFile;

            // The list is rebuilt here unconditionally, so the lines written and the item IDs set
            // in getCountryData come from the same list, even if ConvertToTextAndFont cached one
            // earlier.
            this.countryData = this.getCountryData(objectsData);

            YapDigiCountryFile dataLine;
            string traceabilityNumber = "";
            try
            {
                switch (objectsData.Type)
                {
                    case YapDataTypes.Kraje:
                        // Device numbering starts at 1 and follows list order, so the first entry
                        // becomes country 1 and the third becomes 3.
                        int i = 1;
                        foreach (IYapDataTextAndFont dataItem in this.countryData)
                        {
                            dataLine = new YapDigiCountryFile();
                            // The entry text serves as both the code and the displayed name.
                            dataLine.CountryCode = dataItem.Text;
                            // Enum.Parse throws ArgumentException when Font is not a name or value
                            // of YapFontSizeTypes. The catch then records the error, and lines
                            // already added for earlier entries stay in the target list.
                            dataLine.CountryName = new YapDigiDeviceString(dataItem.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), dataItem.Font));
                            dataLine.CountryNumber = i;
                            local.Add(dataLine);
                            ++i;
                        }
                        break;
                    default:
                        // Any data type other than Kraje throws here and is caught below, so no
                        // line is added.
                        throw new Exception("Nieznany typ danych dla generowania danych dla krajów: " + objectsData.Type);
                }
            }
            catch (Exception problem)
            {
                // The error is recorded rather than rethrown, so Write goes on to log completion
                // even after a failure.
                this.errorList.Add("Błąd generowania listy krajów: (" + objectsData.ToString() + "):(" + traceabilityNumber + "): " + problem.Message);
            }
        }
        #endregion
    }
}
