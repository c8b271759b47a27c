/*
 * Builds the origin-category list sent to the device from a YapNET file's traceability items.
 * getTraceabilityCategoryList creates a text-and-font object with font S1 for each item's Category
 * and offers it to one list through TextListHelper.FindOrAddText; unlike the country handler, it
 * writes no IDs back onto the items. ConvertToTextAndFont caches that list on its first call. For
 * YapNET handlers, Write rebuilds the list and appends one numbered
 * YapDigiTraceabilityCategoryFile line per entry to the caller's list, and generation failures go
 * to the problem list given to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TextListUtilities;
using Synenia.Driver.TextFontFileBridges;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace OriginCategoryExport
{
    internal partial class OriginCategoryListHandler : ITextAndFontFileBridge
    {
        #region #### ATRYBUTY ####
        /// <summary>
        /// Cached category list, null until first built, and replaced by every write.
        /// </summary>
        private List<IYapDataTextAndFont> categoryData = null;
        private YapDataFileTypes type;
        /// <summary>
        /// The same list object the caller passed to the constructor, so errors recorded during
        /// generation reach the caller.
        /// </summary>
        private List<string> errorList;
        private string controllerName;
        private YapLogController log;
        private YapArgs yapDataInterfaceArgs;
        #endregion

        #region #### METODY ####
        //################################################# NOWE ##################################################
        public OriginCategoryListHandler(YapLogController logController, string controllerName, YapDataFileTypes type, List<string> fileProblemList, YapArgs yapDataInterfaceArgs)
        {
            this.categoryData = null;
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
            // Only the first call builds the list; later calls return the cached instance whatever
            // file is passed, until writeGeneratorNET replaces it.
            if (this.categoryData == null)
            {
                this.categoryData = getTraceabilityCategoryList(sourceFile);
            }
            return this.categoryData;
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
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Lista kategori pochodzenia odczytana.");
        }

        //################################################ WRITE ##################################################
        //# Publiczne #
        public void Write(List<YapDigiAbstractFile> targetList, IYapDataObjectFile fileObject)
        {
            List<YapDigiAbstractFile> digiTraceabilityLines = targetList;
            IYapDataObjectFile dataObjectFile = fileObject;
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Generowanie listy kategori pochodzenia.");
            // Only YapNET handlers produce lines; other types skip generation silently but still
            // log the count below.
            switch (this.type)
            {
                case YapDataFileTypes.YapNET:
                    {
                        this.writeGeneratorNET(digiTraceabilityLines, dataObjectFile);
                        break;
                    }
            }
            // This counts the whole target list, including any lines it held before this call.
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Odczytano " + digiTraceabilityLines.Count + " pozycji.");
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.controllerName, "", "", "Lista kategori pochodzenia wygenerowana.");
        }
        //# Prywatne #

        //##################################################### YAP DATA ####################################################
        //################################################ CACHE ################################################
        private List<IYapDataTextAndFont> getTraceabilityCategoryList(IYapDataObjectFile yapFile)
        {
            IYapDataObjectFile sourceFile = yapFile;
            List<IYapDataTextAndFont> categoryCacheData = new List<IYapDataTextAndFont>();
            int tempID = -1;
            IYapDataTextAndFont categoryEntity;

            // A new controller is created on each call from the constructor's arguments and is
            // used here only to make the text-and-font objects.
            YapDataInterfaceController yapDataInterface = new YapDataInterfaceController(this.yapDataInterfaceArgs);

            //Pobranie kategorii
            foreach (IYapNETTraceabilityItem item in ((IYapNET_File)(sourceFile)).TraceabilityList)
            {
                // A fresh object is made for every item, so FindOrAddText receives a distinct
                // instance each time, even when two items share a category.
                categoryEntity = (IYapDataTextAndFont)yapDataInterface.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                // The fixed font name is later parsed with Enum.Parse into YapFontSizeTypes in
                // writeGeneratorNET, so it must stay a valid name of that enum or every line
                // fails.
                categoryEntity.Font = "S1";
                categoryEntity.Text = item.Category;
                tempID = TextListHelper.FindOrAddText(categoryCacheData, categoryEntity);
            }
            return categoryCacheData;
        }

        //################################################ GENERATE #############################################
        private void writeGeneratorNET(List<YapDigiAbstractFile> digiTraceabilityLines, IYapDataObjectFile dataObjectFile)
        {
            List<YapDigiAbstractFile> local = digiTraceabilityLines;
            IYapDataObjectFile objectsData = dataObjectFile;

            // The list is rebuilt here unconditionally, so any list cached by ConvertToTextAndFont
            // is replaced by one built from this file.
            this.categoryData = this.getTraceabilityCategoryList(objectsData);

            YapDigiTraceabilityCategoryFile dataLine;
            string traceabilityNumber = "";
            try
            {
                switch (objectsData.Type)
                {
                    case YapDataTypes.KategoriaPochodzenia:
                        // Numbering starts at 1 and follows list order, so the second distinct
                        // category becomes category 2.
                        int i = 1;
                        foreach (IYapDataTextAndFont dataItem in this.categoryData)
                        {
                            dataLine = new YapDigiTraceabilityCategoryFile();
                            // A failed font parse throws here and is caught below; lines already
                            // appended for earlier entries stay in the target list.
                            dataLine.CategoryName = new YapDigiDeviceString(dataItem.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), dataItem.Font));
                            dataLine.CategoryNumber = i;
                            local.Add(dataLine);
                            ++i;
                        }
                        break;
                    default:
                        // Any data type other than KategoriaPochodzenia throws and is caught
                        // below, so no line is added.
                        throw new Exception("Nieznany typ danych dla generowania danych dla kategorii pochodzenia: " + objectsData.Type);
                }
            }
            catch (Exception problem)
            {
                // The message carries the handler's file type, whereas the country handler's
                // message carries the data object's text.
                this.errorList.Add("Błąd generowania listy kategori pochodzenia: (" + this.type.ToString() + "):(" + traceabilityNumber + "): " + problem.Message);
            }
        }
        #endregion
    }
}
