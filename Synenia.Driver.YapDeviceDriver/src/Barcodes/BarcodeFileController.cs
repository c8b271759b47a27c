/*
 * Converts barcode definitions between the YapNET object model and device barcode-format records,
 * choosing the conversion by the file type given at construction. Read takes parsed records from a
 * hashtable under the BarcodeFormat key, rebuilds barcodes with their items and attaches them to
 * the file object. Write does the reverse: it appends format records, with nested AI code data for
 * Code128 barcodes, to a list owned by the caller. Only the YapNET type converts in either
 * direction, and the other listed types throw. Errors raised while writing are added as text to
 * the result list shared with the caller instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Synenia.YapLog;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapTools;
using TextListExport;

namespace Barcodes
{
    /// <summary>
    /// Holds only what the constructor supplies; the file type fixed there decides every later Read
    /// and Write branch.
    /// </summary>
    class BarcodeFileController : Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode.IYapBarcodeController
    {
        #region Properties

        YapDataFileTypes DetailFileType;
        /// <summary>
        /// Message list supplied by the caller and also passed to the TextListProcessor;
        /// GenerateAiCodeList appends conversion errors to it.
        /// </summary>
        List<String> DetailResultList;
        String YapDetailDeviceID;
        YapLogController LogController;
        YapArgs Args;
        IYapDataInterfaceController DataInterface;
        /// <summary>
        /// Built once in the constructor from the same log, device ID, file type, result list and
        /// arguments as this controller.
        /// </summary>
        TextListProcessor BarcodeController;
        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Arguments in order: log controller, device ID used in log entries, file type, shared
        /// result list, and driver arguments.
        /// </summary>
        public BarcodeFileController(YapLogController marg1, String marg2, YapDataFileTypes marg3, List<String> marg4, YapArgs marg5)
        {
            DetailFileType = default(YapDataFileTypes);
            YapDetailDeviceID = String.Empty;
            DataInterface = null;
            BarcodeController = null;

            LogController = marg1;
            YapDetailDeviceID = marg2;
            DetailFileType = marg3;
            DetailResultList = marg4;
            Args = marg5;

            BarcodeController = new TextListProcessor(LogController, YapDetailDeviceID, DetailFileType, DetailResultList, Args);
        }
        /// <summary>
        /// Creates the data interface only on the first call; later calls keep the existing
        /// instance.
        /// </summary>
        private void InitDataInterface()
        {
            if (DataInterface == null)
            {
                DataInterface = new YapDataInterfaceController(Args);
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// The text types and SM_ETH throw from their helpers, and unknown types throw here, so the
        /// final log entry is written only after a completed YapNET read.
        /// </summary>
        public void Read(Hashtable marg1, IYapDataObjectFile marg2)
        {
            Hashtable ResultHashTable = marg1;
            IYapDataObjectFile DetailObj = marg2;

            switch (DetailFileType)
            {
                case YapDataFileTypes.YapNET:
                    {
                        this.DigiFileRead(ResultHashTable, DetailObj);
                        break;
                    }
                case YapDataFileTypes.SM_ETH:
                    {
                        this.DigiBinRead(ResultHashTable, DetailObj);
                        break;
                    }
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    {
                        this.DigiTxtRead(ResultHashTable, DetailObj);
                        break;
                    }
                default:
                    throw new Exception("Nieznany typ obiektu: " + this.DetailFileType.ToString() + ".");
            }

            LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, YapDetailDeviceID, "", "", "Lista barcode odczytana.");
        }
        /// <summary>
        /// The start message is logged before dispatch. Unknown types hit the empty default case
        /// and add no records, yet both closing messages are still logged; the text types and
        /// SM_ETH throw, so their closing messages are never reached.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> marg1, IYapDataObjectFile marg2)
        {
            List<YapDigiAbstractFile> ResultList2 = marg1;
            IYapDataObjectFile DetailObj = marg2;

            LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, YapDetailDeviceID, "", "", "Generowanie barcode.");

            switch (DetailFileType)
            {
                case YapDataFileTypes.YapNET:
                    {
                        this.DigiFileWrite(ResultList2, DetailObj);
                        break;
                    }
                case YapDataFileTypes.SM_ETH:
                    {
                        this.DigiBinWrite(ResultList2, DetailObj);
                        break;
                    }
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    {
                        this.DigiTxtWrite(ResultList2, DetailObj);
                        break;
                    }
                default:
                    break;
            }

            // Counts the whole list after writing, so records already in marg1 before the call are
            // included in the reported number.
            LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, YapDetailDeviceID, "", "", "Odczytano " + ResultList2.Count.ToString() + " pozycji.");
            LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, YapDetailDeviceID, "", "", "Lista barcode wygenerowana.");
        }
        #endregion

        #region Read

        private void DigiTxtRead(Hashtable marg1, IYapDataObjectFile marg2)
        {
            Hashtable ResultHashTable = marg1;
            IYapDataObjectFile DetailObj = marg2;

            throw new Exception("Odczyt barcode nie jest obługiwany.");
        }
        private void DigiBinRead(Hashtable marg1, IYapDataObjectFile marg2)
        {
            Hashtable ResultHashTable = marg1;
            IYapDataObjectFile DetailObj = marg2;

            throw new Exception("Odczyt barcode nie jest obługiwany.");
        }
        #endregion

        #region Opis

        /// <summary>
        /// A missing BarcodeFormat key leaves an empty record list, so the file's barcode list is
        /// replaced by an empty one. Each record is cast to YapDigiBarcodeFormatFile, so a record
        /// of another type throws InvalidCastException. Objects are produced by a new data
        /// interface controller created on each call, not by the DataInterface field.
        /// </summary>
        private void DigiFileRead(Hashtable marg1, IYapDataObjectFile marg2)
        {
            Hashtable ResultHashTable = marg1;
            IYapDataObjectFile DetailObj = marg2;

            List<IYapNETBarcode> BarcodeDetailList = new List<IYapNETBarcode>();
            List<YapDigiAbstractFile> ResultList2 = new List<YapDigiAbstractFile>();

            if (ResultHashTable.ContainsKey(YapDataTypes.BarcodeFormat))
            {
                ResultList2 = (List<YapDigiAbstractFile>)ResultHashTable[YapDataTypes.BarcodeFormat];
            }

            YapDigiBarcodeFormatFile BarcodeFileItem = null;
            IYapDataInterfaceController WorkControl = new YapDataInterfaceController(Args);
            IYapNETBarcode Barcode;
            IYapNETBarcodeItem BarcodeItem;

            foreach (YapDigiAbstractFile o in ResultList2)
            {
                BarcodeFileItem = (YapDigiBarcodeFormatFile)o;

                Barcode = (IYapNETBarcode)WorkControl.DataControler.GenerujObiekt(YapNETObjectTypes.Barcode);
                Barcode.Number = BarcodeFileItem.BarcodeNumber;
                Barcode.Name = BarcodeFileItem.BarcodeName.Text;
                // Stores the enum name as text; GenerateAiCodeList turns it back into
                // YapBarcodeTypes with Enum.Parse, so the two directions must use the same names.
                Barcode.Type = BarcodeFileItem.BarcodeType.ToString();
                foreach (YapDigiBarcodeField o2 in BarcodeFileItem.BarcodeFields)
                {
                    BarcodeItem = (IYapNETBarcodeItem)WorkControl.DataControler.GenerujObiekt(YapNETObjectTypes.BarcodeItem);
                    BarcodeItem.AiCodeLinkedNumber = o2.AICodeLinkedNumber;
                    BarcodeItem.StatusField = o2.StatusField.ToString();
                    Barcode.ItemList.Add(BarcodeItem);
                }
                BarcodeDetailList.Add(Barcode);
            }

            // When the file object is not an IYapNET_File, the barcodes built above are discarded.
            if (DetailObj is IYapNET_File)
            {
                IYapNET_File ff = (IYapNET_File)DetailObj;
                ff.BarCodeList = BarcodeDetailList;
            }
        }
        /// <summary>
        /// For each barcode, builds a format record with one field per item, parsing the stored
        /// strings back into enums. For Code128 barcodes, each item that has Code128 data also gets
        /// an AI code file: FieldDefault becomes its main AICode, and each ItemList entry becomes
        /// one AICodeFields entry. An item with no Code128 data only logs a warning, and its field
        /// is left without an AI code file.
        /// </summary>
        private void GenerateAiCodeList(List<YapDigiAbstractFile> marg1, List<IYapNETBarcode> marg2)
        {
            List<YapDigiAbstractFile> ResultList = marg1;
            List<IYapNETBarcode> BarcodeDetailList = marg2;

            String ResultValue = String.Empty;
            IYapNETBarcode Barcode = null;
            YapDigiBarcodeField Field = null;
            YapDigiBarcodeFormatFile BarcodeFileItem = null;

            // One try covers the whole loop, so the first failure stops all remaining barcodes.
            // Records added before it stay in ResultList; the failing barcode is never added.
            // Example: with three barcodes where the second has an unknown Type, the first is
            // added, one error naming the second is recorded, and the third is skipped.
            try
            {
                foreach (IYapNETBarcode o in BarcodeDetailList)
                {
                    Barcode = o;

                    BarcodeFileItem = new YapDigiBarcodeFormatFile();
                    BarcodeFileItem.BarcodeName = new YapDigiDeviceString(o.Name, YapFontSizeTypes.ExtraLarge);
                    BarcodeFileItem.BarcodeNumber = o.Number;
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that is not in the enum, which ends in the catch below.
                    BarcodeFileItem.BarcodeType = (YapBarcodeTypes)Enum.Parse(typeof(YapBarcodeTypes), o.Type);
                    foreach (IYapNETBarcodeItem o2 in o.ItemList)
                    {
                        Field = new YapDigiBarcodeField();
                        Field.AICodeLinkedNumber = o2.AiCodeLinkedNumber;
                        Field.StatusField = (YapBarcodeFieldStatusTypes)Enum.Parse(typeof(YapBarcodeFieldStatusTypes), o2.StatusField);
                        BarcodeFileItem.BarcodeFields.Add(Field);

                        // A new AI code file is created for every item, but it is attached to the
                        // field only on the Code128 branch when Code128 data is present.
                        YapDigiAICodeFile AiCodeFile = new YapDigiAICodeFile();
                        YapDigiAICodeField AiFileitem = null;
                        if (BarcodeFileItem.BarcodeType == YapBarcodeTypes.Code128)
                        {
                            // Only a missing Code128Field is checked; the code below still reads
                            // FieldDefault and ItemList from it directly.
                            if (o2.Code128Field == null)
                            {
                                LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak wymaganych danych dla kodu Code128 - AICode. Kod: " + o.Number);
                            }
                            else
                            {
                                AiCodeFile.AICodeName = new YapDigiDeviceString(o.Name, YapFontSizeTypes.ExtraLarge);
                                AiCodeFile.AICodeNumber = o.Number;
                                AiFileitem = new YapDigiAICodeField();
                                AiFileitem.DataDigits = o2.Code128Field.FieldDefault.DataDigits;
                                AiFileitem.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof(YapAICodeDataSourceTypes), o2.Code128Field.FieldDefault.DataSource);
                                AiFileitem.DataType = (YapAICodeDataTypes)Enum.Parse(typeof(YapAICodeDataTypes), o2.Code128Field.FieldDefault.DataType);
                                AiFileitem.DataFlag = o2.Code128Field.FieldDefault.DataFlag;
                                AiFileitem.DataPreset = o2.Code128Field.FieldDefault.DataPreset;
                                AiFileitem.DataSize = (YapAICodeDataSizeTypes)Enum.Parse(typeof(YapAICodeDataSizeTypes), o2.Code128Field.FieldDefault.DataSize);

                                // The default field is stored separately as AICode, and the list
                                // entries that follow go into AICodeFields.
                                AiCodeFile.AICode = AiFileitem;

                                foreach (IYapNETAiCodeItem o3 in o2.Code128Field.ItemList)
                                {
                                    AiFileitem = new YapDigiAICodeField();
                                    AiFileitem.DataDigits = o3.DataDigits;
                                    AiFileitem.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof(YapAICodeDataSourceTypes), o3.DataSource);
                                    AiFileitem.DataType = (YapAICodeDataTypes)Enum.Parse(typeof(YapAICodeDataTypes), o3.DataType);
                                    AiFileitem.DataFlag = o3.DataFlag;
                                    AiFileitem.DataPreset = o3.DataPreset;
                                    AiFileitem.DataSize = (YapAICodeDataSizeTypes)Enum.Parse(typeof(YapAICodeDataSizeTypes), o3.DataSize);

                                    AiCodeFile.AICodeFields.Add(AiFileitem);
                                }

                                Field.AiCodeFile = AiCodeFile;
                            }
                        }
                    }
                    // The record is added only after all its items convert, so a barcode whose
                    // item fails to parse never reaches ResultList.
                    ResultList.Add(BarcodeFileItem);
                }
            }
            catch (Exception ex)
            {
                // Barcode still refers to the barcode being converted when the exception was
                // thrown, so the message names that barcode's number.
                DetailResultList.Add("Błąd generowania listy AiCode: " + ex.Message + " Barcode: " + Barcode.Number);
            }
        }
        /// <summary>
        /// Casts DetailObj to IYapNET_File without checking; any other file object throws
        /// InvalidCastException out of Write.
        /// </summary>
        private void DigiFileWrite(List<YapDigiAbstractFile> marg1, IYapDataObjectFile marg2)
        {
            List<YapDigiAbstractFile> ResultList = marg1;
            IYapDataObjectFile DetailObj = marg2;

            this.GenerateAiCodeList(ResultList, ((IYapNET_File)DetailObj).BarCodeList);
        }
        /// <summary>
        /// Always throws, so Write with any of the text types ends in an exception after its start
        /// message.
        /// </summary>
        private void DigiTxtWrite(List<YapDigiAbstractFile> marg1, IYapDataObjectFile marg2)
        {
            List<YapDigiAbstractFile> ResultList = marg1;
            IYapDataObjectFile DetailObj = marg2;

            throw new Exception("Zapis barcode nie jest obługiwany.");
        }
        /// <summary>
        /// Always throws, so Write with SM_ETH never produces records.
        /// </summary>
        private void DigiBinWrite(List<YapDigiAbstractFile> marg1, IYapDataObjectFile marg2)
        {
            List<YapDigiAbstractFile> ResultList = marg1;
            IYapDataObjectFile DetailObj = marg2;

            throw new Exception("Odczyt barcode nie jest obługiwany.");
        }

        #endregion
    }
}
