/*
 * Converts label layouts between the device's print-format files and the common label objects of
 * the data interface, in both directions, with the direction's branch chosen by the file type
 * fixed at construction. Read takes a Hashtable of parsed device files and the texts that
 * TextListProcessor.ReadAll extracts from it. It builds one IYapNETLabel per print-format file,
 * with its items and texts, and attaches the list to an IYapNET_File. Write goes the other way: it
 * reads the LabelList of the target file and appends one YapDigiPrintFormatFile per label to the
 * caller's list. Both directions log through the shared YapLogController; Write records conversion
 * errors in the shared error list, while Read lets them propagate to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Synenia.YapLog;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;


using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;

using Synenia.Driver.YapDevice;

using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

using TextListExport;

namespace LabelListIo
{
    /// <summary>
    /// Holds one file type and the collaborators passed in at construction, so one instance can
    /// serve repeated Read and Write calls for that type; the data interface controller it creates
    /// on the first read is reused afterwards.
    /// </summary>
    class LabelListHandler
    {
        #region PopertiesLocal

        /// <summary>
        /// Selects the branch in both Read and Write; it is assigned only in the constructor.
        /// </summary>
        YapDataFileTypes _FileType;
        /// <summary>
        /// The caller's own list, also handed to the TextListProcessor;
        /// GenerateInterfacesFromFields appends a message here instead of throwing.
        /// </summary>
        List<string> _errorList;
        /// <summary>
        /// Holds the progPath argument and is passed as the source of every log entry this class
        /// writes.
        /// </summary>
        string _progID;
        YapLogController _LogController;
        YapArgs _YapArgs;
        /// <summary>
        /// Stays null until InicjujInterface creates it; it is used only to generate new label and
        /// label-item objects.
        /// </summary>
        IYapDataInterfaceController _FileInterface;
        /// <summary>
        /// Built once in the constructor from the same arguments; it supplies the text lists that
        /// Read merges into text fields.
        /// </summary>
        TextListProcessor _fileConverter;
        #endregion PopertiesLocal

        #region Methods

        public LabelListHandler(YapLogController tl, string progPath, YapDataFileTypes ft, List<string> el, YapArgs ya)
        {
            // These defaults are overwritten by the arguments just below, except _FileInterface,
            // which stays null until the first read.
            _FileType = YapDataFileTypes.Unknown;
            _progID = string.Empty;
            _FileInterface = null;
            _fileConverter = null;

            _LogController = tl;
            _progID = progPath;
            _FileType = ft;
            _errorList = el;
            _YapArgs = ya;

            // Created after the fields are assigned so the converter receives the real arguments
            // rather than the defaults above.
            _fileConverter = new TextListProcessor(_LogController, _progID, _FileType, _errorList, _YapArgs);
        }
        /// <summary>
        /// Creates the controller on the first call only, so every later read shares one controller
        /// built from _YapArgs.
        /// </summary>
        private void InicjujInterface()
        {
            if (_FileInterface == null)
            {
                _FileInterface = new YapDataInterfaceController(_YapArgs);
            }
        }

        #region Odczyt Plikow

        /// <summary>
        /// Dispatches on the file type. Brarito and unknown types throw, so the closing log entry
        /// is written only after a successful read.
        /// </summary>
        public void Read(Hashtable yourList, IYapDataObjectFile file)
        {
            switch (_FileType)
            {
                // SM_ETH goes to BrariToFileReader, which always throws, so this branch never
                // reaches the closing log entry.
                case YapDataFileTypes.SM_ETH:
                    BrariToFileReader(yourList, file);
                    break;
                case YapDataFileTypes.YapNET:
                    YapNETFileReader(yourList, file);
                    break;
                // The three Brarito variants take the same path as YapNET; the built labels are
                // attached only when the target is an IYapNET_File.
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    YapDigiFileReader(yourList, file);
                    break;
                default:
                    // An unrecognised type throws before anything is read or logged.
                    throw new Exception(string.Format("Nieznany typ obiektu: {0}.", _FileType.ToString()));
            }

            // Dodanie wpisu do Logu 
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, System.DateTime.Now,
                _progID, "", "", string.Format("Lista etykiet odczytana."));

        }

        /// <summary>
        /// Passes straight through to the common reader; the file type plays no further part in the
        /// conversion.
        /// </summary>
        private void YapDigiFileReader(Hashtable yourList, IYapDataObjectFile file)
        {
            ReadFileAndAddToCommonObject(yourList, file);
        }

        /// <summary>
        /// Odczytuje plik z Etykietami Routingowymi
        /// </summary>
        /// <param name="file">plik</param>
        private void YapNETFileReader(Hashtable yourList, IYapDataObjectFile file)
        {
            ReadFileAndAddToCommonObject(yourList, file);
        }

        /// <summary>
        /// Builds one common label per print-format file and attaches the whole list to the target
        /// file. Without a Label entry in yourList, labelDigiList stays empty and no label is
        /// read.
        /// </summary>
        private void ReadFileAndAddToCommonObject(Hashtable yourList, IYapDataObjectFile file)
        {
            // ReadAll returns the text lists keyed by text number; each value is expected to be an
            // IYapDataTextAndFontLabel when looked up below.
            Hashtable fileList = _fileConverter.ReadAll(yourList);

            IYapNETLabel objLabel;
            IYapNETLabelItem objItem;
            YapDigiPrintFormatFile printForamtFile = null;
            List<IYapNETLabel> FileListLabels = new List<IYapNETLabel>();


            // The Label entry must hold a List<YapDigiAbstractFile> whose elements are all
            // YapDigiPrintFormatFile, or the cast here or the one in the loop throws.
            IList<YapDigiAbstractFile> labelDigiList = new List<YapDigiAbstractFile>();
            if (yourList.ContainsKey(YapDataTypes.Label))
                labelDigiList = (List<YapDigiAbstractFile>)yourList[YapDataTypes.Label];

            // The controller must exist before GenerujObiekt is called for labels and items.
            InicjujInterface();

            foreach (YapDigiAbstractFile y in labelDigiList)
            {
                printForamtFile = (YapDigiPrintFormatFile)y;
                
                objLabel = (IYapNETLabel)_FileInterface.DataControler.GenerujObiekt(YapNETObjectTypes.Label);
                // The label is added before its properties are set; since the list holds the same
                // reference, the assignments that follow still show up in the result.
                FileListLabels.Add(objLabel);

                // Dimensions are stored as strings formatted with the current culture, so a width
                // can come out as 12,5; Write accepts either separator when converting back.
                objLabel.Height = printForamtFile.PrintFormatHeight.ToString();
                objLabel.Width = printForamtFile.PrintFormatWidth.ToString();
                objLabel.GAP = printForamtFile.GAP.ToString();
                objLabel.LabelNumber = printForamtFile.LabelType.ToString();
                
                foreach (YapDigiPrintFormatField field in printForamtFile.Fields)
                {
                    objItem = (IYapNETLabelItem)_FileInterface.DataControler.GenerujObiekt(YapNETObjectTypes.LabelItem);
                    // Every item gets Left alignment regardless of the source field.
                    objItem.Alignment = "Left";
                    // Maps the angle enum to degrees, e.g. Angle90 becomes 90; any other value
                    // throws and aborts the whole read, since nothing in Read catches it.
                    switch (field.Angle)
                    {
                        case YapAngleTypes.Angle0:
                            objItem.Angle = 0;
                            break;
                        case YapAngleTypes.Angle90:
                            objItem.Angle = 90;
                            break;
                        case YapAngleTypes.Angle180:
                            objItem.Angle = 180;
                            break;
                        case YapAngleTypes.Angle270:
                            objItem.Angle = 270;
                            break;
                        default:
                            throw new Exception("Nieznany kąt obrotu: " + field.Angle.ToString());
                    }
                    objItem.FieldName = field.Fieldname.ToString();
                    objItem.Font = field.CharacterSize.ToString();
                    objItem.FrameHeight = field.Height;
                    objItem.FrameWidth = field.Width;
                    objItem.X = field.X;
                    objItem.Y = field.Y;
                    objItem.Status = field.Status.ToString();
                    objItem.FrameBorder = field.ThicknessFrame;
                    objItem.CharSeparator = field.CharSeparator;
                    objItem.WordWrap = field.WordWrap;
                    objItem.PrintCharSeparatorAtLineEnd = field.PrintCharSeparatorAtLineEnd;
                    objItem.IgnoreLinefeed = field.IgnoreLinefeed;
                    // Image number and digit count become strings here; on the way back Write
                    // treats an empty string as 0.
                    objItem.ImageNumber = field.ImageNumber.ToString();
                    objItem.NumberOfDigits = field.NumberDigits.ToString();

                    // Przeszukaj czy w odczytanej liscie
                    IYapDataTextAndFontLabel textitem = null;

                    // Non-text fields are always kept; only a text field that ends up without any
                    // text is dropped.
                    bool addField = true;
                    // Przeszukuje liste tekstow w zależności od nazwy pola
                    if (field.Fieldname.ToString().Substring(0, 4) == "Text")
                    {
                        int textFieldNumber = field.TextNumber;
                        // A TextNumber of 0 means the number comes from the name, e.g. Text12
                        // gives the substring 12 and the number 12; a non-numeric remainder makes
                        // Convert.ToInt32 throw.
                        if (textFieldNumber == 0)
                        {
                            string textFieldString = field.Fieldname.ToString().Substring(4, field.Fieldname.ToString().Length - 4);
                            textFieldNumber = Convert.ToInt32(textFieldString);
                        }

                        // A number missing from fileList leaves textitem null, so the item keeps
                        // only what its TextList held when it was generated.
                        if (fileList.ContainsKey(textFieldNumber))
                        {
                            textitem = (IYapDataTextAndFontLabel)fileList[textFieldNumber];
                        }

                        if (textitem != null && textitem.TextList.Count > 0)
                        {
                            foreach (IYapDataTextAndFont txt in textitem.TextList)
                            {
                                objItem.TextList.Add(txt);
                            }
                        }
                        
                        
                        // Checked after the copy, so the field is dropped only when the lookup
                        // supplied nothing and the generated item's list was empty to begin with.
                        if (objItem.TextList.Count == 0) addField = false;

                        //To jest po to, zeby jak ustawione na Barcode bez wartosci to zeby dalo sie glowica obsluzyc
                        objItem.BarcodeSegmentType = (Synenia.Driver.YapDataInterface.Enums.YapBarcodeSegmentTypes)
                            Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapBarcodeSegmentTypes), field.BarcodeSegments.ToString());
                        // Both barcode values are converted by name between the two libraries'
                        // enum types, so a name used by the device enum must also exist in the
                        // interface enum, otherwise Enum.Parse throws.
                        objItem.BarcodeSizesType = (YapBarcodeSizesTypes)
                            Enum.Parse(typeof(YapBarcodeSizesTypes), field.BarcodeSize.ToString());
                        objItem.CharMargin = field.CharMargin;
                        objItem.LineMargin = field.LineMargin;
                        objItem.FontPriority = field.FontPriority.ToString();
                        objItem.Linerless = field.Linerless;
                        
                    }

                    if (addField)
                        objLabel.ItemsList.Add(objItem);

                }


                // Odczytana lista --> Plik
                if (file is IYapNET_File)
                {
                    // Runs inside the outer loop, so the same list reference is assigned once per
                    // label; with no labels it is never assigned, and for a file that is not an
                    // IYapNET_File the built labels are discarded.
                    IYapNET_File finalFile = (IYapNET_File)file;
                    finalFile.LabelList = FileListLabels;
                }
            }
        }

        /// <summary>
        /// Reading is not supported for SM_ETH; this always throws, and Read passes the exception
        /// on to its caller.
        /// </summary>
        private void BrariToFileReader(Hashtable yourList, IYapDataObjectFile file)
        {
            throw new Exception("Odczyt etykiet nie jest obługiwany.");
        }

        

        #endregion

        #region Tworzenie Plikow
        /// <summary>
        /// Generuje plik w zależności od wybranego protokolu
        /// </summary>
        /// <param name="file">obiekt IYapDataObjectFile</param>
        public void Write(List<YapDigiAbstractFile> DigiLabelList, IYapDataObjectFile file)
        {
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, System.DateTime.Now,
                _progID, "", "", "Generowanie listy etykiet.");

            // Unlike Read there is no default branch, so an unrecognised type logs the start and
            // the finish without converting anything.
            switch (_FileType)
            {
                case YapDataFileTypes.SM_ETH:
                    // Always throws, so the closing log entries below are skipped for SM_ETH.
                    YapBraritoFileCreator(DigiLabelList, file);
                    break;
                case YapDataFileTypes.YapNET:
                    YapNETFileCreator(DigiLabelList, file);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    YapDigiFileCreator(DigiLabelList, file);
                    break;
            }



            // The count is taken after conversion, so it includes the labels just appended plus
            // anything the caller's list held beforehand.
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, System.DateTime.Now,
                _progID, "", "", "Odczytano " + DigiLabelList.Count + " pozycji.");            
            _LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, System.DateTime.Now,
                _progID, "", "", "Lista etykiet wygenerowana.");

        }
        #region Tworzenie Wspolne

        /// <summary>
        /// Generuje intrface z stringow
        /// </summary>
        /// <param name="fileFieldsList"></param>
        /// <param name="routingFile"></param>
        private void GenerateInterfacesFromFields(List<YapDigiAbstractFile> fileFieldsList, List<IYapNETLabel> routingFile)
        {

            string currentField = string.Empty;
            IYapNETLabel currentLabel = null;
            // currentLabel and currentTextNumber outlive each iteration so the catch blocks can
            // say where a failure happened; currentTextNumber keeps the last text number seen, or
            // -1 before any text field.
            int currentTextNumber = -1;

            // Any failure ends the whole conversion: labels converted before the failing one stay
            // in fileFieldsList, the failing one and all later ones are dropped, and a message
            // goes to _errorList instead of an exception.
            try
            {
                YapDigiPrintFormatFile fileRou;
                YapDigiPrintFormatField field;

                // Z List generowanych z plikow aktualnych zrob plik podstawowy Digi
                int labelCounter = -1;
                foreach (IYapNETLabel label in routingFile)
                {
                    currentLabel = label;
                    fileRou = new YapDigiPrintFormatFile();
                    currentField = "LabelNumber";
                    // Enum.Parse accepts a value name or its numeric form, so both the name Read
                    // produces and a plain number are accepted.
                    fileRou.LabelType = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), label.LabelNumber);

                    labelCounter = (short)fileRou.LabelType;

                    currentField = "Width";
                    // Replacing "," with "." and parsing with the invariant culture lets both
                    // "12.5" and "12,5" be parsed as 12.5.
                    fileRou.PrintFormatWidth = Convert.ToDouble(label.Width.ToString().Replace(",", "."), CultureInfo.InvariantCulture);

                    currentField = "Heigh";
                    fileRou.PrintFormatHeight = Convert.ToDouble(label.Height.ToString().Replace(",", "."), CultureInfo.InvariantCulture);

                    currentField = "GAP";
                    fileRou.GAP = Convert.ToDouble(label.GAP.ToString().Replace(",", "."), CultureInfo.InvariantCulture);

                    currentField = "Name";
                    // The name is copied unchanged, with no parsing.
                    fileRou.Name = label.Name;

                    currentField = "BackFeed";
                    // BackFeed and PrePrint follow the same separator rule as the dimensions; a
                    // value holding both a comma and a dot, such as 1,234.5, becomes 1.234.5 and
                    // fails to parse.
                    fileRou.BackFeed = Convert.ToDouble(label.BackFeed.ToString().Replace(",", "."), CultureInfo.InvariantCulture);

                    currentField = "UseBackFeed";
                    fileRou.UseBackFeed = label.UseBackFeed;

                    currentField = "PrePrint";
                    fileRou.PrePrint = Convert.ToDouble(label.PrePrint.ToString().Replace(",", "."), CultureInfo.InvariantCulture);

                    IYapNETLabelItem fieldInt = null;
                    foreach (IYapNETLabelItem fieldInt1 in label.ItemsList)
                    {
                        fieldInt = fieldInt1;
                        try
                        {
                            field = new YapDigiPrintFormatField();
                            // The field joins fileRou before it is filled; if a later step throws,
                            // fileRou is abandoned as a whole because the exception skips its Add
                            // at the end of the label loop.
                            fileRou.Fields.Add(field);

                            currentField = "Angle";
                            // The reverse of the read-side mapping; only 0, 90, 180 and 270 are
                            // accepted, so a value such as 45 throws.
                            switch (fieldInt1.Angle)
                            {
                                case 0:
                                    field.Angle = YapAngleTypes.Angle0;
                                    break;
                                case 90:
                                    field.Angle = YapAngleTypes.Angle90;
                                    break;
                                case 180:
                                    field.Angle = YapAngleTypes.Angle180;
                                    break;
                                case 270:
                                    field.Angle = YapAngleTypes.Angle270;
                                    break;
                                default:
                                    throw new Exception("Nieznany kąt obrotu: " + fieldInt1.Angle.ToString());
                            }

                            currentField = "Font";
                            // Font, field name and status strings must match an enum name or
                            // number, otherwise Enum.Parse throws and the label is dropped.
                            field.CharacterSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), fieldInt1.Font);

                            currentField = "FieldName";
                            field.Fieldname = (YapFieldNames)Enum.Parse(typeof(YapFieldNames), fieldInt1.FieldName);

                            currentField = "FrameHeight";
                            field.Height = fieldInt1.FrameHeight;

                            currentField = "FrameWidth";
                            field.Width = fieldInt1.FrameWidth;

                            currentField = "X";
                            field.X = fieldInt1.X;

                            currentField = "Y";
                            field.Y = fieldInt1.Y;

                            currentField = "Status";
                            field.Status = (YapStatusTypes)Enum.Parse(typeof(YapStatusTypes), fieldInt1.Status);


                            currentField = "FrameBorder";
                            field.ThicknessFrame = fieldInt1.FrameBorder;

                            currentField = "CharSeparator";
                            field.CharSeparator = fieldInt1.CharSeparator;

                            currentField = "WordWrap";
                            field.WordWrap = fieldInt1.WordWrap;

                            currentField = "PrintCharSeparatorAtLineEnd";
                            field.PrintCharSeparatorAtLineEnd = fieldInt1.PrintCharSeparatorAtLineEnd;

                            currentField = "IgnoreLinefeed";
                            field.IgnoreLinefeed = fieldInt1.IgnoreLinefeed;

                            currentField = "ImageNumber";
                            // An empty image number is treated as 0 and written back into the
                            // source item, so the caller's label changes too; non-numeric text or
                            // a value outside the Int16 range throws.
                            if (fieldInt1.ImageNumber == "")
                            {
                                fieldInt1.ImageNumber = "0";
                            }
                            field.ImageNumber = Convert.ToInt16(fieldInt1.ImageNumber);

                            // Same rule as the image number: empty becomes 0 in the source item
                            // before Convert.ToInt16 parses it.
                            if (fieldInt1.NumberOfDigits == "")
                            {
                                fieldInt1.NumberOfDigits = "0";
                            }

                            currentField = "NumberOfDigits";
                            field.NumberDigits = Convert.ToInt16(fieldInt1.NumberOfDigits);

                            bool resultTemp = false;
                            // Text1 to Text20 map to the numbers 1 to 20; any other field name
                            // leaves currentTextNumber at its previous value and skips text
                            // handling.
                            switch (field.Fieldname)
                            {
                                case YapFieldNames.Text1:
                                    currentTextNumber = 1;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text2:
                                    currentTextNumber = 2;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text3:
                                    currentTextNumber = 3;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text4:
                                    currentTextNumber = 4;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text5:
                                    currentTextNumber = 5;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text6:
                                    currentTextNumber = 6;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text7:
                                    currentTextNumber = 7;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text8:
                                    currentTextNumber = 8;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text9:
                                    currentTextNumber = 9;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text10:
                                    currentTextNumber = 10;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text11:
                                    currentTextNumber = 11;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text12:
                                    currentTextNumber = 12;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text13:
                                    currentTextNumber = 13;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text14:
                                    currentTextNumber = 14;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text15:
                                    currentTextNumber = 15;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text16:
                                    currentTextNumber = 16;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text17:
                                    currentTextNumber = 17;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text18:
                                    currentTextNumber = 18;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text19:
                                    currentTextNumber = 19;
                                    resultTemp = true;
                                    break;
                                case YapFieldNames.Text20:
                                    currentTextNumber = 20;
                                    resultTemp = true;
                                    break;
                            }

                            // TextNumber is set for every text field, even one that has no texts.
                            if (resultTemp)
                                field.TextNumber = currentTextNumber;

                            if (resultTemp)
                            {
                                YapDigiTextFile yourDigiTextFile = new YapDigiTextFile();
                                yourDigiTextFile.TextNumber = currentTextNumber;
                                // A TextFile is attached only when the item has texts; each text's
                                // font string is parsed to YapFontSizeTypes, so a font name
                                // missing from that enum throws.
                                if (fieldInt1.TextList.Count > 0)
                                {
                                    foreach (IYapDataTextAndFont text in fieldInt1.TextList)
                                    {
                                        yourDigiTextFile.TextNames.Add(new YapDigiDeviceString(text.Text,
                                            (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), text.Font)));
                                    }
                                    field.TextFile = yourDigiTextFile;
                                }
                            }

                            // Barcode values are converted back by name, mirroring the read side,
                            // so the names must exist in both enums.
                            field.BarcodeSegments = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSegmentTypes)Enum.Parse(
                                typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSegmentTypes),
                                fieldInt1.BarcodeSegmentType.ToString());
                            field.BarcodeSize = (YapBarcodeSizes)Enum.Parse(typeof(YapBarcodeSizes),
                                fieldInt1.BarcodeSizesType.ToString());


                            field.CharMargin = fieldInt1.CharMargin;
                            field.LineMargin = fieldInt1.LineMargin;
                            // FontPriority arrives as a string and must name a
                            // YapFieldFontPriority value.
                            field.FontPriority = (YapFieldFontPriority)Enum.Parse(typeof(YapFieldFontPriority), fieldInt1.FontPriority);
                            field.Linerless = fieldInt1.Linerless;


                        }
                        catch (Exception fieldExc)
                        {
                            // Wraps the error with the last text number seen, which can belong to
                            // an earlier field or even an earlier label; a failure before any text
                            // field reads Blad (-1).
                            throw new Exception("Blad (" + currentTextNumber.ToString() + "): " + fieldExc.Message, fieldExc);
                        }
                    }


                    // Only a fully converted label is appended, so partly filled labels never
                    // reach the result.
                    fileFieldsList.Add(fileRou);
                }

            }
            catch (Exception exc)
            {
                // The message names the label that was being converted when the error happened.
                _errorList.Add("Błąd generowania listy etykiet (UNI): " + exc.Message +
                    " Etykieta: " + currentLabel.LabelNumber);
            }
        }

        #endregion

        #region Brarito

        /// <summary>
        /// Saving is not supported for SM_ETH; Write lets this exception reach its caller, skipping
        /// the closing log entries.
        /// </summary>
        private void YapBraritoFileCreator(List<YapDigiAbstractFile> fileFieldsList, IYapDataObjectFile file)
        {
            throw new Exception("Zapis etykiet nie jest obłsugiwany.");
        }

        /// <summary>
        /// Generuje plik z protokolu YapNET
        /// </summary>
        /// <param name="fileFieldsList"></param>
        /// <param name="file"></param>
        private void YapNETFileCreator(List<YapDigiAbstractFile> fileFieldsList, IYapDataObjectFile file)
        {
            // The file must implement IYapNET_File, or this cast throws; the converted labels are
            // appended to fileFieldsList, which is the caller's DigiLabelList.
            GenerateInterfacesFromFields(fileFieldsList, ((IYapNET_File)file).LabelList);
        }

        /// <summary>
        /// Generuje plik z protokolu YapDigiFiles.YapDigiFile
        /// </summary>
        /// <param name="fileFieldsList"></param>
        /// <param name="file"></param>
        private void YapDigiFileCreator(List<YapDigiAbstractFile> fileFieldsList, IYapDataObjectFile file)
        {
            // The file must implement IYapLanvovo_File, or this cast throws.
            GenerateInterfacesFromFields(fileFieldsList, ((IYapLanvovo_File)file).LabelList);
        }


        #endregion
        #endregion
        #endregion
    }
}
