/*
 * Converts AI code definitions in both directions between device files and the exchange object
 * model, and picks the route by the file type fixed at construction. For the XML type, Read takes
 * the YapDigiAICodeFile list stored under YapDataTypes.AiCode in the data table, builds
 * IYapNETAiCode objects through the data interface factory and stores them in the file's
 * AiCodeList. For the same type, Write runs the reverse mapping in BuildAiCodeFiles and appends
 * the results to the caller's list. Enum-valued fields travel as text: the read side writes them
 * with ToString and the write side parses them back with Enum.Parse. The device and database
 * routes throw in both directions.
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
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapAiCode;

namespace AiCodeDriver
{
    class AiCodeController : IYapAICodeController
    {
        /// <summary>
        /// Set once in the constructor; Read and Write both branch on it.
        /// </summary>
        YapDataFileTypes fileType = YapDataFileTypes.Unknown;
        /// <summary>
        /// Shared with the caller and the text list processor; BuildAiCodeFiles reports failures
        /// here instead of throwing.
        /// </summary>
        List<string> errorList = null;
        string sourceName = String.Empty;
        YapLogController logController = null;
        Synenia.YapTools.YapArgs args = null;
        TextListExport.TextListProcessor textListProcessor = null;

        IYapDataInterfaceController dataInterfaceController = null;
        /// <summary>
        /// Creates the data interface controller from args on the first call and keeps it for later
        /// calls.
        /// </summary>
        private void EnsureDataInterfaceController()
        {
            if (dataInterfaceController == null)
            {
                dataInterfaceController = new YapDataInterfaceController(args);
            }
        }

        public AiCodeController(YapLogController logController, string sourceName, YapDataFileTypes fileType, List<string> errorList, Synenia.YapTools.YapArgs args)
        {
            this.logController = logController;
            this.sourceName = sourceName;
            this.fileType = fileType;
            this.errorList = errorList;
            this.args = args;

            textListProcessor = new TextListExport.TextListProcessor(this.logController, this.sourceName, this.fileType, this.errorList, this.args);
        }

        #region IYapAICodeController Members

        /// <summary>
        /// Only the YapNET type reaches a working reader. The device and database types throw, and
        /// any other type throws with the type name in the message, so the final log entry is
        /// written only after ReadFromData succeeds.
        /// </summary>
        public void Read(Hashtable data, IYapDataObjectFile dataFile)
        {

            switch (fileType)
            {
                case YapDataFileTypes.YapNET:  // odczyt z XML
                    ReadFromData(data, dataFile);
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
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Lista AICode odczytana.");
        }

        /// <summary>
        /// A missing AiCode key leaves digiFiles empty, and an empty list is then still assigned,
        /// replacing any AiCodeList the file held. Every entry must be a YapDigiAICodeFile; any
        /// other file type makes the cast throw, and nothing here catches it.
        /// </summary>
        void ReadFromData(Hashtable data, IYapDataObjectFile dataFile)
        {
            List<IYapNETAiCode> aiCodeList = new List<IYapNETAiCode>();
            List<YapDigiAbstractFile> digiFiles = new List<YapDigiAbstractFile>();
            if (data.ContainsKey(YapDataTypes.AiCode))
            {
                digiFiles = (List<YapDigiAbstractFile>)data[YapDataTypes.AiCode];
            }
            YapDigiAICodeFile aiCodeFile = null;
            // A new controller is built from args on every call, and its
            // DataControler.GenerujObiekt factory supplies the concrete exchange objects for both
            // the AICode and the AICodeItem types.
            IYapDataInterfaceController interfaceController = new YapDataInterfaceController(args);
            IYapNETAiCode aiCode;
            IYapNETAiCodeItem aiCodeItem;

            foreach (YapDigiAbstractFile digiFile in digiFiles)
            {
                aiCodeFile = (YapDigiAICodeFile)digiFile;
                aiCode = (IYapNETAiCode)interfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.AICode);
                // Only the text of the name is kept, so its font size is dropped here;
                // BuildAiCodeFiles sets SMALL_5x7 on the way back.
                aiCode.Name = aiCodeFile.AICodeName.Text;
                aiCode.Number = aiCodeFile.AICodeNumber;
                // The file's single AICode field becomes FieldDefault, while the AICodeFields
                // collection below becomes ItemList in the same order.
                aiCode.FieldDefault = (IYapNETAiCodeItem)interfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.AICodeItem);
                aiCode.FieldDefault.DataDigits = aiCodeFile.AICode.DataDigits;
                aiCode.FieldDefault.DataFlag = aiCodeFile.AICode.DataFlag;
                // ToString gives the member name for a declared value, which is the form
                // Enum.Parse in BuildAiCodeFiles accepts; an undeclared numeric value becomes its
                // digits, which Enum.Parse also accepts.
                aiCode.FieldDefault.DataSource = aiCodeFile.AICode.DataSource.ToString();
                aiCode.FieldDefault.DataType = aiCodeFile.AICode.DataType.ToString();
                aiCode.FieldDefault.DataPreset = aiCodeFile.AICode.DataPreset.ToString();
                aiCode.FieldDefault.DataSize = aiCodeFile.AICode.DataSize.ToString();


                foreach (YapDigiAICodeField field in aiCodeFile.AICodeFields)
                {
                    aiCodeItem = (IYapNETAiCodeItem)interfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.AICodeItem);
                    aiCodeItem.DataDigits = field.DataDigits;
                    aiCodeItem.DataFlag = field.DataFlag;
                    aiCodeItem.DataSource = field.DataSource.ToString();
                    aiCodeItem.DataType = field.DataType.ToString();
                    aiCodeItem.DataPreset = field.DataPreset.ToString();
                    aiCodeItem.DataSize = field.DataSize.ToString();
                    aiCode.ItemList.Add(aiCodeItem);
                }

                aiCodeList.Add(aiCode);
            }

            // If the data object is not an IYapNET_File, the list built above is discarded and
            // nothing is stored.
            if (dataFile is IYapNET_File)
            {
                IYapNET_File netFile = (IYapNET_File)dataFile;
                netFile.AiCodeList = aiCodeList;
            }
        }

        void ReadFromDevice(Hashtable data, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt AICode nie jest obługiwany.");
        }

        void ReadFromDatabase(Hashtable data, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt AICode nie jest obługiwany.");
        }

        /// <summary>
        /// targetList is the caller's list itself, so built files are appended to it and the logged
        /// count also covers entries that were already present. An unlisted type matches no case,
        /// and the method finishes without building anything.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            List<YapDigiAbstractFile> targetList = digiFiles;
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Generowanie AICode.");
            
            switch (fileType)
            {
                case YapDataFileTypes.YapNET:  // XML
                    WriteFromXml(targetList, dataFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:  // urządzenie przez TCP
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    WriteFromDevice(targetList, dataFile);
                    break;
                case YapDataFileTypes.SM_ETH:   // baza danych
                case YapDataFileTypes.PelroRo_V1:   // baza danych
                    WriteFromDatabase(targetList, dataFile);
                    break;
            }
            
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Odczytano " + targetList.Count + " pozycji.");
            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, String.Empty, String.Empty, "Lista AICode wygenerowana.");
        }

        void WriteFromDatabase(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            throw new Exception("Zapis AICode nie jest obługiwany.");
        }
        void WriteFromDevice(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt AICode nie jest obługiwany.");
        }
        void WriteFromXml(List<YapDigiAbstractFile> digiFiles, IYapDataObjectFile dataFile)//XML
        {
            // Assumes the data object implements IYapNET_File; any other type makes the cast
            // throw, and the exception is not caught here.
            BuildAiCodeFiles(digiFiles, ((IYapNET_File)(dataFile)).AiCodeList);
        }

        /// <summary>
        /// Reverses ReadFromData. The name, number and FieldDefault form each file's AICode field,
        /// and then each ItemList entry becomes one AICodeFields element in order. A file is added
        /// to digiFiles only after all of its fields parse.
        /// </summary>
        void BuildAiCodeFiles(List<YapDigiAbstractFile> digiFiles, List<IYapNETAiCode> aiCodeList)
        {
            string text = String.Empty;
            IYapNETAiCode currentAiCode = null;
            YapDigiAICodeField field = null;
            YapDigiAICodeFile aiCodeFile = null;

            // The whole loop shares one try, so the first bad value ends it. For instance, if the
            // second of three codes has DataType text that names no YapAICodeDataTypes member, the
            // first file stays in digiFiles, the error names the second's Number, and the third is
            // skipped.
            try
            {
                foreach (IYapNETAiCode aiCode in aiCodeList)
                {
                    currentAiCode = aiCode;
                    aiCodeFile = new YapDigiAICodeFile();
                    // The name is always sent in SMALL_5x7, whatever font the device file carried
                    // before a read.
                    aiCodeFile.AICodeName = new YapDigiDeviceString(aiCode.Name, YapFontSizeTypes.SMALL_5x7);
                    aiCodeFile.AICodeNumber = aiCode.Number;

                    field = new YapDigiAICodeField();
                    field.DataDigits = aiCode.FieldDefault.DataDigits;
                    // Enum.Parse is case-sensitive here; null or unknown text throws, the catch
                    // below handles it, and the rest of the build stops.
                    field.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof(YapAICodeDataSourceTypes), aiCode.FieldDefault.DataSource);
                    field.DataType = (YapAICodeDataTypes)Enum.Parse(typeof(YapAICodeDataTypes), aiCode.FieldDefault.DataType);                    
                    field.DataFlag = aiCode.FieldDefault.DataFlag;
                    field.DataPreset = aiCode.FieldDefault.DataPreset;
                    // DataSize is parsed from the exchange object; the read path stores it as
                    // text, so a read-then-write round trip keeps it.
                    field.DataSize = (YapAICodeDataSizeTypes)Enum.Parse(typeof(YapAICodeDataSizeTypes), aiCode.FieldDefault.DataSize);
                    aiCodeFile.AICode = field;

                    foreach (IYapNETAiCodeItem item in aiCode.ItemList)
                    {
                        field = new YapDigiAICodeField();
                        field.DataDigits = item.DataDigits;
                        field.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof(YapAICodeDataSourceTypes), item.DataSource);
                        field.DataType = (YapAICodeDataTypes)Enum.Parse(typeof(YapAICodeDataTypes), item.DataType);                        
                        field.DataFlag = item.DataFlag;
                        field.DataPreset = item.DataPreset;
                        field.DataSize = (YapAICodeDataSizeTypes)Enum.Parse(typeof(YapAICodeDataSizeTypes), item.DataSize);
                        aiCodeFile.AICodeFields.Add(field);
                    }



                    digiFiles.Add(aiCodeFile);
                }
            }
            catch (Exception ex)
            {
                errorList.Add("Błąd generowania listy AiCode: " + ex.Message + " AICode: " + currentAiCode.Number);
            }
        }

        #endregion
    }
}
