/*
 * Converts one data set between a YapNetFile object and an XML file on disk, in either direction,
 * and writes transfer results to the application log. Export builds an XmlDocument with root File
 * holding Type, a new GUID, an empty CheckSum and a Devices block, then one block chosen by the
 * set's Type; bitmaps are saved as image files beside the output. Importuj loads such a file into
 * a new YapNetFile, reading Devices and then the Data block through a per-type parser that wraps
 * failures with the text of the node being read. All helpers share the _file, _fileName and
 * _xmlDoc fields, so DanePlik must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.YapTools.NET;
using AdditionalBarcodeFormats;
using AdvertisementModels;
using AiCodeItems;
using AiCodeModels;
using App.Printing.Labels;
using BarcodeItems;
using BarcodeModels;
using ConfigParamsModels;
using CuttingHallsItems;
using Devices;
using FlexiBarcodes;
using Playlists;
using PluTexts;
using PresetKeys;
using ScaleLabels;
using SecondNameModels;
using ShopNameModels;
using TextAndFontModels;
using TraceabilityItems;
using YapNetFiles;
using Enums = Synenia.Driver.YapDataInterface.Enums;
using Raporty = Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using YapDataInterface = Synenia.Driver.YapDataInterface;


namespace YapNetControllers
{
    /// <summary>
    /// Holds one data set (_file) and one file path (_fileName) at a time. Export and Importuj both
    /// rebuild _xmlDoc from scratch, and every helper reads or writes these fields instead of
    /// taking parameters, so the helpers only work when called from inside one of those two entry
    /// points.
    /// </summary>
    class YapDataObjectController : IYapDataObjectKontroler
    {

        #region "Properties"
        /// <summary>
        /// Log target used by RaportGeneruj and DeviceOnLineCheck. It is created once in the
        /// constructor and kept for the life of the controller, so every log entry from one
        /// instance goes through the same object.
        /// </summary>
        Synenia.YapLog.YapLogController _logApp;

        /// <summary>
        /// The data set being exported, or the set filled by the last import. It starts as null.
        /// The DaneObiekt getter creates it on first read, the setter replaces it, and
        /// PrzygotujImportujNaPodstawieObiektu swaps in a brand-new instance.
        /// </summary>
        private YapNetFile _file;
        /// <summary>
        /// Path of the XML file for both directions. An empty value makes Export and Importuj
        /// throw. The directory part also decides where exported image files are written, and its
        /// base name decides the name of the .tmp file that import deletes.
        /// </summary>
        private string _fileName = string.Empty;

        /// <summary>
        /// Only the logger is created here. _file is left null until DaneObiekt is read or set, or
        /// until an import runs, so calling Export on a fresh controller without touching
        /// DaneObiekt first reaches code that reads _file.Type while _file is still null.
        /// </summary>
        public YapDataObjectController()
        {
            this._logApp = new Synenia.YapLog.YapLogController();
        }

        /// <summary>
        /// Obiekt - zbiór danych do komunikacji
        /// </summary>
        public IYapDataObjectFile DaneObiekt
        {
            // Reading the property before anything was assigned creates an empty YapNetFile and
            // keeps it. The caller then fills that same instance, and Export later uses it.
            get
            {
                if (this._file == null) { this._file = new YapNetFile(); }
                return _file;
            }
            set
            {
                // The cast accepts only YapNetFile. Any other IYapDataObjectFile implementation
                // throws InvalidCastException here. Assigning null makes the next getter call
                // create a fresh empty set.
                this._file = (YapNetFile)value;
            }
        }

        /// <summary>
        /// Nazwa pliku - dane wejściowe / wyjściowe
        /// </summary>
        public string DanePlik
        {
            get
            {
                // Returns the stored path unchanged; no normalisation is applied on the way in or
                // out.
                return _fileName;
            }
            set
            {
                // Stored as given, with no check here. Export and Importuj test it for empty and
                // for whether the file exists at the moment they run.
                this._fileName = value;
            }
        }
        #endregion

        #region "Propetrty"
        /// <summary>
        /// Document built by the export helpers or loaded by the import. XmlDocument only lets a
        /// node be appended inside the document that created it, so every export helper must create
        /// its nodes from this same instance, and the instance is replaced at the start of each
        /// export or import.
        /// </summary>
        private XmlDocument _xmlDoc;
        #endregion

        #region "Methods"
        /// <summary>
        /// Eksportowanie danych z obiektu nadrzędnego / nie ma obiektu wartości obsługuje w środku 
        /// </summary>
        public void Export()
        {
            // The comparison is against the empty string only. An empty path stops the export
            // before any XML is built or any image is written.
            if (this._fileName == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wyjściowego.");
            }
            // Export never overwrites. An existing file at the target path is an error, so the
            // caller has to delete or rename it first. The check runs once here, before the work
            // starts, not again at save time.
            if (File.Exists(this._fileName))
            {
                throw new Exception("Plik z danymi wyjściowymi istnieje.");
            }
            // Everything else, including choosing the data type and writing image files, happens
            // in this call. It can also throw for unsupported types or bad data.
            PrzygotujEksportujNaPodstawieObiektu();
        }

        /// <summary>
        /// Importowanie danych do obiektu nadrzędnego / nie ma obiektu wartości obsługuje w środku 
        /// </summary>
        public void Importuj()
        {
            // Same empty-path rule as Export. An unset file name fails before any file system
            // access.
            if (this._fileName == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wejściowego.");
            }
            // The reverse of Export's rule: the input file has to exist already. If it does not,
            // the import stops before the current data set is replaced.
            if (!File.Exists(this._fileName))
            {
                throw new Exception("Brak pliku z danymi wejściowymi.");
            }
            // The current _file is discarded inside this call even if parsing later fails
            // part-way, because a new YapNetFile is assigned before the XML is read.
            PrzygotujImportujNaPodstawieObiektu();
        }

        /// <summary>
        /// zwraca ścieżkę pliku tymczasowego (.tmp)
        /// </summary>
        /// <returns></returns>
        private string PobierzNazweTMP()
        {
            // Builds the sibling .tmp path by keeping the directory and base name and swapping the
            // extension. For example, "in/plu.xml" gives "in" + separator + "plu" + ".tmp", that
            // is "in/plu.tmp".
            string path = Path.GetDirectoryName(_fileName);
            string file = Path.GetFileNameWithoutExtension(this._fileName);
            string result = String.Empty;
            result += path + Path.DirectorySeparatorChar;
            result += file;
            result += ".tmp";
            return result;
        }

        #region "Exported"
        /// <summary>
        /// Builds the whole output document in memory and saves it once at the end. The order is
        /// the declaration, then root File, then Type, GUID and CheckSum, then Devices, then
        /// exactly one type-specific child. The type-specific child is named Data for PLU,
        /// PLUTexts, PresetKeys, Label and Image, and Report for the two report types.
        /// </summary>
        private void PrzygotujEksportujNaPodstawieObiektu() {
            // A new document on each export, so nodes left from an earlier export or import never
            // end up in this file.
            _xmlDoc = new XmlDocument();
            // The declaration states UTF-8. XmlDocument.Save with a file path writes using the
            // encoding named in this declaration.
            XmlNode xmlDecl = _xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            _xmlDoc.AppendChild(xmlDecl);

            XmlNode xmlMainNode = _xmlDoc.CreateElement("File");
            _xmlDoc.AppendChild(xmlMainNode);

            //-- dane podstawowe pliku 
            XmlNode xmlNode = _xmlDoc.CreateElement("Type");
            // Type is written as the enum name. On import, Enum.Parse turns that name back into
            // the same YapDataTypes value.
            xmlNode.AppendChild(_xmlDoc.CreateTextNode(this._file.Type.ToString()));
            xmlMainNode.AppendChild(xmlNode);

            xmlNode = _xmlDoc.CreateElement("GUID");
            // A new GUID is made on every export, with its dashes removed, which leaves 32 hex
            // characters. Two exports of the same data therefore never carry the same GUID. On
            // import, the GUID in the file is ignored.
            xmlNode.AppendChild(_xmlDoc.CreateTextNode(Convert.ToString(Guid.NewGuid()).Replace("-", String.Empty)));
            xmlMainNode.AppendChild(xmlNode);

            xmlNode = _xmlDoc.CreateElement("CheckSum");
            // CheckSum is always written empty. Import copies whatever text it finds in this
            // element into the file object.
            xmlNode.AppendChild(_xmlDoc.CreateTextNode(""));
            xmlMainNode.AppendChild(xmlNode);

            //-- urządzenia
            XmlNode xmlDeviceNode = this.EksportujPojedynczeUrzadzenie();
            // Devices are written for every data type and before the type switch, so a file of any
            // type carries the device list that import reads back first.
            xmlMainNode.AppendChild(xmlDeviceNode);

            // The supported export types are the seven listed cases. Any other Type throws before
            // Save runs, so no XML file appears. Image files written by the earlier device step
            // cannot exist at that point, because only the type helpers write images.
            switch (this._file.Type)
            {
                case Enums.YapDataTypes.PLU:
                    XmlNode xmlPluNode = this.EksportujPojedynczyPLU();
                    xmlMainNode.AppendChild(xmlPluNode);                    
                    break;
                case Enums.YapDataTypes.PLUTexts:
                    XmlNode xmlPluTxtNode = this.EksportujPojedynczyPLUTexts();
                    xmlMainNode.AppendChild(xmlPluTxtNode);                    
                    break;
                case Enums.YapDataTypes.RTReceipt:
                    XmlNode xmlNode3_4 = this.EksportujPojedynczyRTReceiptBufferFile();
                    xmlMainNode.AppendChild(xmlNode3_4);
                    break;
                case Enums.YapDataTypes.RTPlayList:
                    XmlNode xmlNode4 = this.EksportujPojedynczyYapNETRTPlayListLogFile();
                    xmlMainNode.AppendChild(xmlNode4);
                    break;
                case Enums.YapDataTypes.PresetKeys:
                    XmlNode xmlNode5 = this.EksportujPojedynczyPresetKey();
                    xmlMainNode.AppendChild(xmlNode5);
                    break;
                case Enums.YapDataTypes.Label:
                    XmlNode xmlNode6 = this.EksportujPojedynczyLabel();
                    xmlMainNode.AppendChild(xmlNode6);
                    break;
                case Enums.YapDataTypes.Image:
                    XmlNode xmlNode7 = this.EksportujPojedynczyImageItem();
                    xmlMainNode.AppendChild(xmlNode7);
                    break;
                // Reached by types the import side may accept, such as ConfigPrams or
                // Traceability, which this controller can read but not write.
                default:
                    throw new Exception("Brak obsługi eksportu danych dla danego typu: " + this._file.Type.ToString());
            }
            // The only write of the XML file. An exception in any helper above leaves no XML file
            // behind, although bitmaps that helper saved before the failure stay on disk.
            this._xmlDoc.Save(this._fileName);
        }

        /// <summary>
        /// Writes the play-list log report as a Report element with one Item per entry. The report
        /// object is taken from _file.ReportData, not from a list property.
        /// </summary>
        private XmlNode EksportujPojedynczyYapNETRTPlayListLogFile()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Report");

            // ReportData is typed loosely, so it is checked before the cast. A report of another
            // type, or a null ReportData, throws here instead of failing inside the loop.
            if (!(this._file.ReportData is Raporty.YapNETRTPlayListLogFile)) {
                throw new Exception("Błąd danych do eksportu pliku: YapNETRTPlayListLogFile ");
            }
            var dane = (Raporty.YapNETRTPlayListLogFile)this._file.ReportData;

            XmlNode xmlItem;            
            XmlNode xmlProp;            
            // Each entry becomes one Item with eight children in a fixed order: Count, Duration,
            // FileName, LogDateTime, LogNumber, Result, ScaleNumber and Screen. An empty Items
            // collection gives an empty Report element.
            foreach (Raporty.Items.YapNetRTPlayListItemLogFileItem item in (dane.Items))
            {
                xmlItem = this._xmlDoc.CreateElement("Item");
                xmlLink.AppendChild(xmlItem);
                 
                xmlProp = this._xmlDoc.CreateElement("Count");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Count.ToString()));
                xmlItem.AppendChild(xmlProp);
                
                xmlProp = this._xmlDoc.CreateElement("Duration");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Duration.ToString()));
                xmlItem.AppendChild(xmlProp);
                
                xmlProp = this._xmlDoc.CreateElement("FileName");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.FileName.ToString()));
                xmlItem.AppendChild(xmlProp);
                
                xmlProp = this._xmlDoc.CreateElement("LogDateTime");
                // The date is written with a four-digit year, month, day, then a 24-hour time with
                // seconds, and no time zone.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:yyyy-MM-dd HH:mm:ss}", item.LogDateTime)));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("LogNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.LogNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("Result");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Result.ToString()));
                xmlItem.AppendChild(xmlProp);
                
                xmlProp = this._xmlDoc.CreateElement("ScaleNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ScaleNumber.ToString()));
                xmlItem.AppendChild(xmlProp);
                
                xmlProp = this._xmlDoc.CreateElement("Screen");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Screen.ToString()));
                xmlItem.AppendChild(xmlProp);
            }
            return xmlLink;
        }

        /// <summary>
        /// Writes the image list. Each image is saved as a PNG-named file in the output directory,
        /// and its number and saved path go into an Image element under Data.
        /// </summary>
        private XmlNode EksportujPojedynczyImageItem()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Data");
            List<IYapNETImageItem> dane = this._file.ImageList;

            XmlNode xmlItem;
            XmlNode xmlProp;
            // The directory of the output XML file. All image files from this method go directly
            // into it, not into a subfolder.
            string nazwa = Path.GetDirectoryName(this._fileName);
            string nazwa2 = "";
            System.Drawing.Bitmap ImageDane= null;

            // The cast in the foreach means every entry of ImageList must be a YapNETImageItem.
            // Any other implementation throws InvalidCastException.
            foreach (YapNETImageItem item in (dane))
            {
                xmlItem = this._xmlDoc.CreateElement("Image");

                xmlProp = this._xmlDoc.CreateElement("ImageNumber");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Numer.ToString()));

                // The file name comes only from the image number. For example, image 7 is written
                // as the output directory plus "7.png". Two items with the same number write to
                // the same file, and the later one replaces the earlier.
                nazwa2 = nazwa + Path.DirectorySeparatorChar + item.Numer.ToString() + ".png";
                ImageDane = item.Obraz;
                // The bitmap is written before its XML element is finished. A save failure
                // therefore aborts the whole export with earlier images already on disk.
                ImageDane.Save(nazwa2);                
                
                xmlProp = this._xmlDoc.CreateElement("Image");
                xmlItem.AppendChild(xmlProp);
                // The Image child holds the full path just written, so a reader of the XML can
                // find the file without rebuilding the name.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(nazwa2));

                xmlLink.AppendChild(xmlItem);
            }
            return xmlLink;
        }

        /// <summary>
        /// Writes label layouts. Each Label holds its number, overall Width and Height, and an
        /// Items list of positioned fields, and each field carries its own text lines and
        /// formatting options.
        /// </summary>
        private XmlNode EksportujPojedynczyLabel()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Data");
            List<IYapNETLabel> dane = this._file.LabelList;

            XmlNode xmlItem;
            XmlNode xmlProp;
            // Every list entry is cast to LabelDefinition, so other IYapNETLabel implementations
            // throw at this point.
            foreach (LabelDefinition item in (dane))
            {
                xmlItem = this._xmlDoc.CreateElement("Label");
                
                xmlProp = this._xmlDoc.CreateElement("LabelNumber");
                xmlItem.AppendChild(xmlProp);
    
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.LabelNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("Width");
                xmlItem.AppendChild(xmlProp);
                // Commas in the number text are replaced with dots, so a width that formats as
                // "10,5" under a comma-decimal culture is written as "10.5" whatever the machine's
                // culture. The same replacement is applied to X, Y and the frame sizes below.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Width.ToString().Replace(',', '.')));
                xmlProp = this._xmlDoc.CreateElement("Height");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Height.ToString().Replace(',', '.')));

                //lista - itemy
                XmlNode xmlItems = this._xmlDoc.CreateElement("Items");
                xmlItem.AppendChild(xmlItems);
                
                // One Item per label field. Its child elements come in a fixed order: geometry,
                // then flags, then a Texts block, then the barcode and margin settings.
                foreach (IYapNETLabelItem itemsingle in (item.ItemsList)) {
                    XmlNode xmlItemsItem = this._xmlDoc.CreateElement("Item");
                    xmlItems.AppendChild(xmlItemsItem);
                    
                    xmlProp = this._xmlDoc.CreateElement("FieldName");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.FieldName.ToString()));
 
                    xmlProp = this._xmlDoc.CreateElement("X");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.X.ToString().Replace(',', '.')));

                    xmlProp = this._xmlDoc.CreateElement("Y");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Y.ToString().Replace(',', '.')));

                    xmlProp = this._xmlDoc.CreateElement("Width");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.FrameWidth.ToString().Replace(',', '.')));

                    xmlProp = this._xmlDoc.CreateElement("Height");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.FrameHeight.ToString().Replace(',', '.')));

                    xmlProp = this._xmlDoc.CreateElement("Status");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Status.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("Angle");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Angle.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("FrameBorder");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.FrameBorder.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("CharSeparator");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.CharSeparator.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("WordWrap");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.WordWrap.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("PrintCharSeparatorAtLineEnd");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.PrintCharSeparatorAtLineEnd.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("IgnoreLinefeed");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.IgnoreLinefeed.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("ImageNumber");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.ImageNumber.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("Font");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Font.ToString()));

                    //-- texts
                    XmlNode xmlItemsTxt = this._xmlDoc.CreateElement("Texts");
                    // Texts is created even when no line survives the filter below, so every
                    // exported field has a Texts element, possibly empty.
                    xmlItemsItem.AppendChild(xmlItemsTxt);

                    XmlNode xmlItemItem;
                    XmlNode xmlItemTextNode;
                    XmlNode xmlItemFontNode;

                    foreach (IYapDataTextAndFont itemsingleTexts in itemsingle.TextList)
                    {
                        // Lines whose Text is exactly empty are left out. Import also drops empty
                        // lines, so the number of stored lines can shrink on a round trip but the
                        // non-empty lines keep their order.
                        if (itemsingleTexts.Text != "")
                        {
                            xmlItemItem = this._xmlDoc.CreateElement("Item");
                            xmlItemsTxt.AppendChild(xmlItemItem);

                            xmlItemTextNode = this._xmlDoc.CreateElement("Text");
                            xmlItemFontNode = this._xmlDoc.CreateElement("Font");

                            xmlItemItem.AppendChild(xmlItemTextNode);
                            xmlItemTextNode.AppendChild(this._xmlDoc.CreateTextNode(itemsingleTexts.Text.ToString()));

                            xmlItemItem.AppendChild(xmlItemFontNode);
                            xmlItemFontNode.AppendChild(this._xmlDoc.CreateTextNode(itemsingleTexts.Font.ToString()));
                        }
                    }

                    xmlProp = this._xmlDoc.CreateElement("NumberOfDigits");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.NumberOfDigits.ToString()));

                    xmlProp = this._xmlDoc.CreateElement("Alignment");
                    xmlItemsItem.AppendChild(xmlProp);
                    xmlProp.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Alignment.ToString()));

                    // These settings are written as their enum or value text. Import parses them
                    // only when present and non-empty, so files that lack them still load.
                    XmlNode xmlNode =this._xmlDoc.CreateElement("BarcodeSegmentType");
                    xmlItemsItem.AppendChild(xmlNode);
                    xmlNode.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.BarcodeSegmentType.ToString()));
                    
                    XmlNode xmlNode1 = this._xmlDoc.CreateElement("BarcodeSizesType");
                    xmlItemsItem.AppendChild(xmlNode1);
                    xmlNode1.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.BarcodeSizesType.ToString()));

                    XmlNode xmlNode2 = this._xmlDoc.CreateElement("CharMargin");
                    xmlItemsItem.AppendChild(xmlNode2);
                    xmlNode2.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.CharMargin.ToString()));

                    XmlNode xmlNode3 = this._xmlDoc.CreateElement("LineMargin");
                    xmlItemsItem.AppendChild(xmlNode3);
                    xmlNode3.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.LineMargin.ToString()));

                    XmlNode xmlNode4 = this._xmlDoc.CreateElement("FontPriority");
                    xmlItemsItem.AppendChild(xmlNode4);
                    xmlNode4.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.FontPriority.ToString()));

                    XmlNode xmlNode5 = this._xmlDoc.CreateElement("Linerless");
                    xmlItemsItem.AppendChild(xmlNode5);
                    xmlNode5.AppendChild(this._xmlDoc.CreateTextNode(itemsingle.Linerless.ToString()));
                }
                xmlLink.AppendChild(xmlItem);
            }
            return xmlLink;
        }

        /// <summary>
        /// Writes preset keys one Item each. Where image data is present, the key's bitmap is saved
        /// as a PNG-named file beside the output, and the ImageFile element records that path or a
        /// note.
        /// </summary>
        private XmlNode EksportujPojedynczyPresetKey()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Data");
            List<IYapNETPresetKey> dane = this._file.PresetKeyList;

            XmlNode xmlItem;

            XmlNode xmlProp;
            string nazwaObrazka = "";
            System.Drawing.Bitmap ImageObrazka = null;
            // The output directory, used for preset images. Preset images go directly into it,
            // while PLU images go into an Images subfolder.
            string folderZdjec = Path.GetDirectoryName(this._fileName);

            // Entries must be PresetKey2 instances. Any other IYapNETPresetKey implementation
            // throws InvalidCastException here.
            foreach (PresetKey2 item in (dane))
            {
                xmlItem = this._xmlDoc.CreateElement("Item");
                
                xmlProp = this._xmlDoc.CreateElement("Number");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("KeySwitch");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetKeySwitch.ToString()));
                xmlProp = this._xmlDoc.CreateElement("Status");
                xmlItem.AppendChild(xmlProp);
                // Status is written as its numeric value after a cast to Int16, not as a name.
                // Import casts int.Parse of this text back to the enum.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(((Int16)item.PresetStatus).ToString()));
                xmlProp = this._xmlDoc.CreateElement("CSize");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetCSize.ToString()));
                xmlProp = this._xmlDoc.CreateElement("Name");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetName.ToString()));
                xmlProp = this._xmlDoc.CreateElement("RefererToFile");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetRefererToFile.ToString()));
                xmlProp = this._xmlDoc.CreateElement("ButtonWidth");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetButtonWidth.ToString()));
                xmlProp = this._xmlDoc.CreateElement("ButtonHeight");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PresetButtonHeight.ToString()));
                xmlProp = this._xmlDoc.CreateElement("SystemFile");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.SystemFile.ToString()));
                xmlProp = this._xmlDoc.CreateElement("Border");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Border.ToString()));
                xmlProp = this._xmlDoc.CreateElement("ImageNumber");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ImageNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("DisplayNumber");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.DisplayNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("PresetColor");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(((Int16)item.PresetColor).ToString()));
                xmlProp = this._xmlDoc.CreateElement("PositionX");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PositionX.ToString()));
                xmlProp = this._xmlDoc.CreateElement("PositionY");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PositionY.ToString()));
                xmlProp = this._xmlDoc.CreateElement("PageNumber");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PageNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("GroupNumber");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.GroupNumber.ToString()));
                xmlProp = this._xmlDoc.CreateElement("PresetType");
                xmlItem.AppendChild(xmlProp);
                
                // All three known keyboard types write the same thing, their numeric value. The
                // switch exists so that any other value stops the export with an exception naming
                // the type.
                switch (item.PresetType)
                {
                    case Enums.YapDataKeyboardTypeTypes.Additional:
                        xmlProp.AppendChild(this._xmlDoc.CreateTextNode(((Int16)item.PresetType).ToString()));
                        break;
                    case Enums.YapDataKeyboardTypeTypes.Mechanical:
                        xmlProp.AppendChild(this._xmlDoc.CreateTextNode(((Int16)item.PresetType).ToString()));
                        break;
                    case Enums.YapDataKeyboardTypeTypes.Normal:
                        xmlProp.AppendChild(this._xmlDoc.CreateTextNode(((Int16)item.PresetType).ToString()));
                        break;
                    default:
                        throw new Exception("Nie znany typ klawiatury: " + item.PresetType.ToString());
                }                
                //-- image
                nazwaObrazka = folderZdjec + Path.DirectorySeparatorChar + item.ImageNumber.ToString() + ".png";
                // With no bitmap, no file is written and the ImageFile element carries a fixed
                // message followed by the image number instead of a path. Import reads this text
                // back into ImageFile unchanged.
                if (item.ImageData != null)
                {
                    ImageObrazka = item.ImageData;
                    ImageObrazka.Save(nazwaObrazka);
                }
                else {
                    nazwaObrazka = "Brak obrazka na urządzeniu: " + item.ImageNumber.ToString();
                }
                xmlProp = this._xmlDoc.CreateElement("ImageFile");
                xmlItem.AppendChild(xmlProp);
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(nazwaObrazka));
                
                xmlLink.AppendChild(xmlItem);
            }
            return xmlLink;
        }

        /// <summary>
        /// Writes the receipt buffer report. Each receipt line becomes an Item with its date,
        /// prices, identifiers, quantity and weight.
        /// </summary>
        private XmlNode EksportujPojedynczyRTReceiptBufferFile()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Report");

            // Same guard as the play-list report: ReportData must already hold this report type,
            // or the export stops here.
            if (!(this._file.ReportData is Raporty.YapNETRTReceiptBufferFile))
            {
                throw new Exception("Błąd danych do eksportu pliku: YapNetRTReceiptBufferFile ");
            }
            var dane = (Raporty.YapNETRTReceiptBufferFile)this._file.ReportData;

            XmlNode xmlItem;
            XmlNode xmlProp;
            foreach (Raporty.Items.YapNETRTReceiptBufferFileItem item in (dane.Items))
            {
                xmlItem = this._xmlDoc.CreateElement("Item");
                xmlLink.AppendChild(xmlItem);
  
                xmlProp = this._xmlDoc.CreateElement("TransactionDateTime");
                // The transaction time uses the same fixed year-month-day and 24-hour time pattern
                // as the play-list log.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:yyyy-MM-dd HH:mm:ss}",item.TransactionDateTime)));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("ActualPrice");
                // ActualPrice is formatted to two decimal places using the current culture's
                // separator. For example, 3.456 becomes 3.46.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}", item.ActualPrice)));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("ClerkNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ClerkNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("DepartmentNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.DepartmentNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("EANData");
                // EANData and IPAddress are written as raw strings. CreateTextNode escapes XML
                // special characters when the document is saved.
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.EANData));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("GroupTotalAmount");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.GroupTotalAmount.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("IPAddress");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.IPAddress));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("ItemPriceAfterTotalRounding");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.ItemPriceAfterTotalRounding.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("ItemStatus");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ItemStatus.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("MainGroupNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.MainGroupNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("NominalPrice");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.NominalPrice.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("PluNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PluNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("PriceAfterDiscountAndTax");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.PriceAfterDiscountAndTax.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("PriceAfterSubtotalDiscount");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.PriceAfterSubtotalDiscount.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("PriceAfterUpOverride");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.PriceAfterUpOverride.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("PrintingClerkNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.PrintingClerkNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("Profit");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.Profit.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("Quantity");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Quantity.ToString()));
                xmlItem.AppendChild(xmlProp);


                xmlProp = this._xmlDoc.CreateElement("ReceiptOrLabel");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ReceiptOrLabel.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("RecordNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.RecordNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("ScaleNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.ScaleNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("StoreNumber");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.StoreNumber.ToString()));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("UnitPrice");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.UnitPrice.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("UnitPriceAfterDiscount");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.UnitPriceAfterDiscount.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("UnitPriceDiscountAmount");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(String.Format("{0:0.00}",item.UnitPriceDiscountAmount.ToString())));
                xmlItem.AppendChild(xmlProp);

                xmlProp = this._xmlDoc.CreateElement("Weight");
                xmlProp.AppendChild(this._xmlDoc.CreateTextNode(item.Weight.ToString()));
                xmlItem.AppendChild(xmlProp);
            }            
            
            return xmlLink;
        }

        /// <summary>
        /// Writes every device in _file.DeviceList as a Device element. The element order matches
        /// the names that PrzygotujImportujNaPodstawieObiektu_Devices looks up, except Dpi, which
        /// is read but not written.
        /// </summary>
        private XmlNode EksportujPojedynczeUrzadzenie()
        {
            XmlNode xmlDevices = _xmlDoc.CreateElement("Devices");            

            XmlNode xmlDevice;
            XmlNode xmlAtr;

            List<IYapNETDevice> urzadzenia = this._file.DeviceList;
            // List entries are cast to NetworkDevice, so a different IYapNETDevice implementation
            // throws here.
            foreach (NetworkDevice item in (urzadzenia))
            {
                xmlDevice = _xmlDoc.CreateElement("Device");
                xmlAtr = _xmlDoc.CreateElement("Ip");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.IP));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("Model");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.Model));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("Interface");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.Interface));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("Firmware");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.Firmware));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("Name");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.Name));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("Manufacturer");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.Manufacturer));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = this._xmlDoc.CreateElement("GUID");
                // A new GUID, with dashes, is written for each device on every export rather than
                // any stored device GUID. Import copies this value into the device's GUID
                // property.
                xmlAtr.AppendChild(this._xmlDoc.CreateTextNode(Guid.NewGuid().ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("DeleteBlankLine");
                // bool.ToString gives "True" or "False". Import reads these with Boolean.Parse,
                // which accepts exactly these words case-insensitively, so the value round-trips.
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.DeleteBlankLine.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("TCPPort");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.TCPPort.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FTPCommandPort");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FTPCommandPort.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FTPDataPortMIN");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FTPDataPortMIN.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FTPDataPortMAX");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FTPDataPortMAX.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FtpActiveModeGetExternalIPAddressUrl");
                // These active-FTP values are written with ToString on the property. Import reads
                // them only when the elements exist.
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FtpActiveModeGetExternalIPAddressUrl.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FtpActiveModeIPAddress");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FtpActiveModeIPAddress.ToString()));
                xmlDevice.AppendChild(xmlAtr);

                xmlAtr = _xmlDoc.CreateElement("FtpActiveModeIPAddressAutoMode");
                xmlAtr.AppendChild(_xmlDoc.CreateTextNode(item.FtpActiveModeIPAddressAutoMode.ToString()));
                xmlDevice.AppendChild(xmlAtr);
                xmlDevices.AppendChild(xmlDevice);
            }
            
            return xmlDevices;
        }

        /// <summary>
        /// Writes the standalone text collections. Each Texts element holds its Number and one Item
        /// in which every line adds a Text element followed by a Font element.
        /// </summary>
        private XmlNode EksportujPojedynczyPLUTexts()
        {
            XmlNode xmlLink = this._xmlDoc.CreateElement("Data");
            List<IYapNETPluTexts> dane = this._file.PluTextsList;

            XmlNode xmlTxt;
            XmlNode xmlTxtNumber;
            XmlNode xmlTxtItem;

            XmlNode xmlTxtItemLineText;
            XmlNode xmlTxtItemLineFont;
                        
            // Entries must be TextCollection instances for the cast in the foreach to succeed.
            foreach (TextCollection item in (dane))
            {
                xmlTxt = this._xmlDoc.CreateElement("Texts");
                xmlLink.AppendChild(xmlTxt);
                
                xmlTxtNumber = this._xmlDoc.CreateElement("Number");
                xmlTxtNumber.AppendChild(this._xmlDoc.CreateTextNode(item.TextNumber.ToString()));
                xmlTxt.AppendChild(xmlTxtNumber);

                // Only one Item is created per collection. All of the collection's lines are
                // appended into it as alternating Text and Font siblings.
                xmlTxtItem = this._xmlDoc.CreateElement("Item");
                xmlTxt.AppendChild(xmlTxtItem);
                //-- linie tekstu z fontem
                foreach (IYapDataTextAndFont itemTexts in (item.TextList))
                {                    
                    xmlTxtItemLineText = this._xmlDoc.CreateElement("Text");                    
                    xmlTxtItemLineText.AppendChild(this._xmlDoc.CreateTextNode(itemTexts.Text.ToString()));
                    xmlTxtItem.AppendChild(xmlTxtItemLineText);
 
                    xmlTxtItemLineFont = this._xmlDoc.CreateElement("Font");
                    xmlTxtItemLineFont.AppendChild(this._xmlDoc.CreateTextNode(itemTexts.Font.ToString()));
                    xmlTxtItem.AppendChild(xmlTxtItemLineFont);
                }
            }
            return xmlLink;
        }

        /// <summary>
        /// Writes each PLU record as a Plu element with scalar fields, three text sections, images,
        /// nutrition, extra barcodes and temperature data. Any failure is rethrown with that PLU's
        /// number in the message.
        /// </summary>
        private XmlNode EksportujPojedynczyPLU()
        {
            XmlNode xmlPluList = this._xmlDoc.CreateElement("Data");           
            
            XmlNode xmlPlu;
            XmlNode xmlPluNode;
            XmlNode xmlTxtSub;
            
            //-- główny element
            List<IYapNETPlu> dataPlu = this._file.PluList;
            PluRecord plu = null;
            // Entries must be PluRecord instances. plu tracks the record being written so the
            // catch block can name it.
            foreach (PluRecord singlePlu in (dataPlu))
            {
                plu = singlePlu;
                // The try covers one PLU at a time. The first failing record still ends the whole
                // export, because the catch rethrows.
                try
                {
                    xmlPlu = this._xmlDoc.CreateElement("Plu");

                    xmlPluNode = this._xmlDoc.CreateElement("CheckSum");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode("NotUsed"));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("PluNr");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Plu.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("BarcodeContent");
                    // BarcodeRightSideContent is written as its enum name. Import turns the name
                    // back into the enum with Enum.Parse and uses Weight when the element is
                    // missing or empty.
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.BarcodeRightSideContent.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    int IsWeighted = 0;
                    // Booleans in the PLU block are written as 1 or 0, not True or False. Import
                    // sets the flag only when the text is exactly "1".
                    if (singlePlu.IsWeighted) { IsWeighted = 1; }

                    xmlPluNode = this._xmlDoc.CreateElement("IsWeighted");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(IsWeighted.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Label1Format");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Label1Format.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Label2Format");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Label2Format.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("LabelSubTotal");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.LabelSubTotalFormat.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("LabelGrandTotal");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.LabelGrandTotalFormat.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Labeler");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Labeler.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("BarcodeFormat");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.BarcodeFormat.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("EAN");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.EAN));
                    xmlPlu.AppendChild(xmlPluNode);

                    int Delete = 0;
                    if (singlePlu.Delete) { Delete = 1; }

                    xmlPluNode = this._xmlDoc.CreateElement("Delete");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(Delete.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);


                    xmlPluNode = this._xmlDoc.CreateElement("Group");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Group.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Price");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Price.ToString("0.00").Replace(",",".")));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Tare");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Tare.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("SellByDate");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.SellByDate.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    //-- Data
                    xmlPluNode = this._xmlDoc.CreateElement("SellByTime");
                    // The TimeSpan text loses its colons and is cut to four characters. For
                    // example, 08:30:00 becomes "083000" and then "0830", that is hours and
                    // minutes only. If the TimeSpan has a day component, the text starts with the
                    // day count and the four characters do not match hours and minutes.
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.SellByTime.ToString().Replace(":", "").Substring(0, 4)));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("UsedByDate");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.UsedByDate.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("PackedDate");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.PackedDate.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("PackedTime");
                    // Same hhmm reduction as SellByTime. Import pads the text to four digits and
                    // splits it back into hours and minutes.
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.PackedTime.ToString().Replace(":", "").Substring(0, 4)));
                    xmlPlu.AppendChild(xmlPluNode);

                    int Traceability = 0;
                    if (singlePlu.Traceability) { Traceability = 1; }
                    xmlPluNode = this._xmlDoc.CreateElement("Traceability");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(Traceability.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("Quantity");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.Quantity.ToString()));
                    xmlPlu.AppendChild(xmlPluNode);

                    xmlPluNode = this._xmlDoc.CreateElement("QuantitySymbol");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.QuantitySymbol));
                    xmlPlu.AppendChild(xmlPluNode);

                    //-- Główny element TXT1
                    xmlTxtSub = this._xmlDoc.CreateElement("CommodityTexts");                    
                    // The helper appends one Item with Text and FontSize per line to the section
                    // element it is given. The section's LinearlessStatus is added after those
                    // items.
                    EksportujPojedynczyPLUTexts(singlePlu.CommodityTexts, xmlTxtSub);
                    xmlPlu.AppendChild(xmlTxtSub);
                    //-- opcje
                    xmlPluNode = this._xmlDoc.CreateElement("LinearlessStatus");
                    // LinearlessStatus sits inside the section next to its Item elements. The
                    // text-line reader selects only Item children, so this flag does not turn into
                    // a text line on import.
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.CommodityTextsLinearlessStatus.ToString()));
                    xmlTxtSub.AppendChild(xmlPluNode);


                    //-- Główny element TXT2 - składniki
                    xmlTxtSub = this._xmlDoc.CreateElement("Ingredients");
                    EksportujPojedynczyPLUTexts(singlePlu.Ingredients, xmlTxtSub);
                    xmlPlu.AppendChild(xmlTxtSub);
                    //-- opcje
                    xmlPluNode = this._xmlDoc.CreateElement("LinearlessStatus");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.IngredientsLinearlessStatus.ToString()));
                    xmlTxtSub.AppendChild(xmlPluNode);

                    //-- Główny element TXT3 - komunikaty specjalne
                    xmlTxtSub = this._xmlDoc.CreateElement("SpecialMessages");
                     EksportujPojedynczyPLUTexts(singlePlu.SpecialMessages, xmlTxtSub);
                    xmlPlu.AppendChild(xmlTxtSub);
                    //-- opcje
                    xmlPluNode = this._xmlDoc.CreateElement("LinearlessStatus");
                    xmlPluNode.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.SpecialMessagesLinearlessStatus.ToString()));
                    xmlTxtSub.AppendChild(xmlPluNode);

                    //--TXT4  images
                    xmlTxtSub = this._xmlDoc.CreateElement("Images");
                    xmlPlu.AppendChild(xmlTxtSub);

                    //-- images
                    XmlNode xmlImageItem = null;
                    XmlNode xmlImageItemNuber = null;
                    System.Drawing.Bitmap ImageDane = null;
                    string nazwe = "";
                    //-- textsline
                    foreach (IYapNETImageItem itemSinglePlu in (singlePlu.Image)){
                        xmlImageItem = this._xmlDoc.CreateElement("Item");
                        xmlTxtSub.AppendChild(xmlImageItem);

                        xmlImageItemNuber = this._xmlDoc.CreateElement("Number");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Numer.ToString()));
                        
                        nazwe = "";
                        // Only numbers above zero write a bitmap. Zero or a negative number leaves
                        // nazwe empty, and the Image element is written with no text.
                        if (itemSinglePlu.Numer > 0) 
                        {
                            // Images go into an Images folder under the output file's full
                            // directory, which is created on first use. Directory.Exists prevents
                            // repeated CreateDirectory calls for each image.
                            nazwe = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this._fileName)), "Images") + Path.DirectorySeparatorChar;
                            if(!Directory.Exists(nazwe)){ Directory.CreateDirectory(nazwe); }
                            // The file name joins the PLU and image numbers. For example, PLU 12
                            // with image 3 is saved as Images/PLU12_3.bmp.
                            nazwe = nazwe + "PLU" + singlePlu.Plu.ToString()+"_"+itemSinglePlu.Numer+".bmp";
                            ImageDane = itemSinglePlu.Obraz;
                            ImageDane.Save(nazwe);
                        }

                        xmlImageItemNuber = this._xmlDoc.CreateElement("Image");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(nazwe));
                    }                            
                    //-- pc scale image
                    if (singlePlu.ImagePCScale != "") 
                    {
                        // A non-empty ImagePCScale value is treated as an identifier to save. The
                        // bitmap goes to Images/ImagePcScale_<plu>_<value>.bmp.
                        nazwe = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this._fileName)), "Images") + Path.DirectorySeparatorChar;
                        if (!Directory.Exists(nazwe)) { Directory.CreateDirectory(nazwe); }
                        nazwe = nazwe + "ImagePcScale_" + singlePlu.Plu.ToString() + "_" + singlePlu.ImagePCScale+ ".bmp";
                        ImageDane = singlePlu.ImagePCScaleBitmap;
                        ImageDane.Save(nazwe);
                        // The property on the source record is replaced with the saved path, so
                        // after export the record in _file holds the file path instead of the
                        // value it had before.
                        singlePlu.ImagePCScale = nazwe;
                    }
                    xmlImageItemNuber = this._xmlDoc.CreateElement("ImagePcScale");
                    // Written whether empty or not. An empty value gives an empty element, which
                    // import reads back as an empty string.
                    xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.ImagePCScale));
                    xmlPlu.AppendChild(xmlImageItemNuber);

                    xmlImageItemNuber = this._xmlDoc.CreateElement("VideoFileNamePCScale");
                    xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.VideoFileNamePCScale.ToString()));
                    xmlPlu.AppendChild(xmlImageItemNuber);

                    xmlImageItemNuber = this._xmlDoc.CreateElement("HtmlFileNamePCScale");
                    xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.HtmlFileNamePCScale.ToString()));
                    xmlPlu.AppendChild(xmlImageItemNuber);

                    //-- nutrition                    
                    xmlTxtSub = this._xmlDoc.CreateElement("Nutrition");
                    xmlPlu.AppendChild(xmlTxtSub);

                    // Each nutrition entry becomes an Item with Key, CustomName, Quantity,
                    // QuantityUnit and Percentage. Import reads these only when the Nutrition
                    // element has non-empty text.
                    foreach (IYapNETNutritionItem itemSinglePlu in (singlePlu.NutritionList))
                    {
                        xmlImageItem = this._xmlDoc.CreateElement("Item");
                        xmlTxtSub.AppendChild(xmlImageItem);

                        xmlImageItemNuber = this._xmlDoc.CreateElement("Key");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Key.ToString()));
                        
                        xmlImageItemNuber = this._xmlDoc.CreateElement("CustomName");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.CustomName.ToString()));

                        xmlImageItemNuber = this._xmlDoc.CreateElement("Quantity");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        // Quantity's comma becomes a dot in the same way as the label and price
                        // numbers.
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Quantity.ToString().Replace(",", ".")));

                        xmlImageItemNuber = this._xmlDoc.CreateElement("QuantityUnit");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.QuantityUnit.ToString()));

                        xmlImageItemNuber = this._xmlDoc.CreateElement("Percentage");
                        xmlImageItem.AppendChild(xmlImageItemNuber);
                        xmlImageItemNuber.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Percentage.ToString()));
                    }                            
                    //-- dodatkowe formaty kodów kreskowych
                    XmlNode xmlBarcodeFormats = this._xmlDoc.CreateElement("AdditionalBarcodeFormats");                    
                    xmlPlu.AppendChild(xmlBarcodeFormats);
                    //--
                    XmlNode xmlBarCodeItem = null;
                    XmlNode xmlBarCodeItemPropperty = null;                    
                    // Code128 and EAN128 entries store only a Number. All other types store
                    // BarcodeFormat, BarcodeContent and EAN. Import applies the same split on
                    // Type.
                    foreach (IYapNETAdditionalBarcodeFormatsItem itemSinglePlu in (singlePlu.AdditionalBarcodeFormatsList))
                    {
                        xmlBarCodeItem = this._xmlDoc.CreateElement("Item");
                        xmlBarcodeFormats.AppendChild (xmlBarCodeItem);

                        xmlBarCodeItemPropperty = this._xmlDoc.CreateElement("Type");
                        xmlBarCodeItem.AppendChild (xmlBarCodeItemPropperty);
                        xmlBarCodeItemPropperty.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Type.ToString()));

                        // The comparison is exact and case-sensitive, so "code128" falls into the
                        // else branch and is written with the three format fields.
                        if (itemSinglePlu.Type == "Code128" || itemSinglePlu.Type == "EAN128")
                        {
                            xmlBarCodeItemPropperty = this._xmlDoc.CreateElement("Number");
                            xmlBarCodeItem.AppendChild(xmlBarCodeItemPropperty);
                            xmlBarCodeItemPropperty.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.Number.ToString()));
                        }
                        else
                        {
                            xmlBarCodeItemPropperty = this._xmlDoc.CreateElement("BarcodeFormat");
                            xmlBarCodeItem.AppendChild (xmlBarCodeItemPropperty);
                            xmlBarCodeItemPropperty.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.BarcodeFormat.ToString()));

                            xmlBarCodeItemPropperty = this._xmlDoc.CreateElement("BarcodeContent");
                            xmlBarCodeItem.AppendChild (xmlBarCodeItemPropperty);
                            xmlBarCodeItemPropperty.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.BarcodeContent.ToString()));

                            xmlBarCodeItemPropperty = this._xmlDoc.CreateElement("EAN");
                            xmlBarCodeItem.AppendChild (xmlBarCodeItemPropperty);
                            xmlBarCodeItemPropperty.AppendChild(this._xmlDoc.CreateTextNode(itemSinglePlu.EAN.ToString()));
                        }
                    }

                    //--accesories temperature
                    XmlNode xmlAccesories = null;
                    xmlAccesories = this._xmlDoc.CreateElement("TemperatureMin");
                    xmlAccesories.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.TemperatureMin.ToString()));
                    xmlPlu.AppendChild(xmlAccesories);

                    xmlAccesories = this._xmlDoc.CreateElement("TemperatureMax");
                    xmlAccesories.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.TemperatureMax.ToString()));
                    xmlPlu.AppendChild(xmlAccesories);

                    XmlNode xmlAccesoriesTxt = null;
                    xmlAccesories = this._xmlDoc.CreateElement("TemperatureText");

                    xmlAccesoriesTxt = this._xmlDoc.CreateElement("Text");
                    // TemperatureText must be non-null, because its Text and Font are read
                    // directly. The font goes out under the name FontSize, which is the name
                    // import reads back.
                    xmlAccesoriesTxt.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.TemperatureText.Text));
                    xmlAccesories.AppendChild(xmlAccesoriesTxt);

                    xmlAccesoriesTxt = this._xmlDoc.CreateElement("FontSize");
                    xmlAccesoriesTxt.AppendChild(this._xmlDoc.CreateTextNode(singlePlu.TemperatureText.Font));
                    xmlAccesories.AppendChild(xmlAccesoriesTxt);
                    xmlPlu.AppendChild(xmlAccesories);
                    //-- item
                    xmlPluList.AppendChild(xmlPlu);
                }
                catch (Exception e)
                {
                    // The new exception holds the PLU number and the inner message text only. The
                    // original exception is not attached as InnerException.
                    throw new Exception("Błąd w plu: " + plu.Plu.ToString() + ": " + e.Message);
                }
            }
            return xmlPluList;
        }

        /// <summary>
        /// Shared writer for the three PLU text sections. It appends to the node it is given
        /// instead of returning a new one, so the caller decides where the section goes and can add
        /// more children afterwards.
        /// </summary>
        private void EksportujPojedynczyPLUTexts(List<IYapDataTextAndFont> txtList, XmlNode xmlTxt) {
           
            XmlNode xmlLink = xmlTxt;

            XmlNode xmlItem;
            XmlNode xmlItemTxt;
            XmlNode xmlItemFont;

            List<IYapDataTextAndFont> dane = txtList;
            // Each line must be a YapDataTextAndFont instance. The font is written as FontSize,
            // which matches PrzygotujImportujNaPodstawieObiektu_PluTextLines.
            foreach (YapDataTextAndFont item in (dane))
            {
                xmlItem = this._xmlDoc.CreateElement("Item");
                
                xmlItemTxt = this._xmlDoc.CreateElement("Text");
                xmlItemTxt.AppendChild(this._xmlDoc.CreateTextNode(item.Text));
                xmlItem.AppendChild(xmlItemTxt);

                xmlItemFont = this._xmlDoc.CreateElement("FontSize");
                xmlItemFont.AppendChild(this._xmlDoc.CreateTextNode(item.Font));
                xmlItem.AppendChild(xmlItemFont);
                xmlLink.AppendChild(xmlItem);
            }
        }

        #endregion

        #region "Imported"

        /// <summary>
        /// Loads the XML file and rebuilds _file from it. The steps are: delete a stale .tmp
        /// sibling, parse Type, then Devices, then the Data block for that type. Any type without a
        /// case below throws after the devices have already been assigned to the new set.
        /// </summary>
        private void PrzygotujImportujNaPodstawieObiektu()
        {
            //-- usunięcie pliku tymczasowego
            string sFileTMP = this.PobierzNazweTMP();
            // A .tmp file with the same base name is removed before reading. File.Delete throws if
            // it is locked, which stops the import before _file is replaced.
            if (File.Exists(sFileTMP)) { File.Delete(sFileTMP); }
            //--
            string sFileName = this._fileName;            
            //--
            this._file = new YapNetFile();

            // A fresh document. Load throws XmlException on malformed XML, and _file is left as
            // the empty set just created.
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(sFileName);
            // The root element must be named File. Any other root makes SelectSingleNode return
            // null, and the next line throws NullReferenceException.
            XmlNode xmlNode = _xmlDoc.SelectSingleNode("File");

            //-- dane wstępne pliku
            string xmlNodeValue = xmlNode.SelectSingleNode("Type").InnerText;
            // Enum.Parse accepts an enum name or a numeric string. Anything else, including an
            // empty Type, is rethrown as an exception naming the unknown value.
            try { this._file.Type = (Enums.YapDataTypes)Enum.Parse(typeof(Enums.YapDataTypes), xmlNodeValue); }
            catch { throw new Exception("Nieznany typ danych: " + xmlNodeValue); }

            //-- GUID            
            this._file.GUID = "";
            //-- CheckSum            
            this._file.CheckSum = xmlNode.SelectSingleNode("CheckSum").InnerText;

            //--dane właściwe
            Enums.YapDataTypes DataType = this._file.Type;
            // Devices is required. A file without it passes null to the device parser, which fails
            // on the null node.
            XmlNode xmlDevices = xmlNode.SelectSingleNode("Devices");
            List<IYapNETDevice> listDevice = new List<IYapNETDevice>();
            listDevice = this.PrzygotujImportujNaPodstawieObiektu_Devices(xmlDevices);
            this._file.DeviceList = listDevice;

            XmlNode xmlMain;
            List<IYapNETPlu> listPlu = null;
            List<IYapNETPresetKey> listPresetKey = null;
            List<IYapNETLabel> listLabel = null;
            IYapNETConfigParams configParams = null;
            List<IYapNETTraceabilityItem> traceabityItemsList = null;
            List<IYapNETPlayList> tempPlayListList = null;
            List<IYapNETPluTexts> tempPluTEstsList = null;
            List<IYapNETAiCode> tempAiCodeItemsList = null;
            List<IYapNETBarcode> tempBarCodeItemsList = null;
            List<IYapNETFlexiBarcode> tempFlexiBarcodeList = null;
            List<IYapNETAdvertisement> tempAdvertisementItemList = null;


            // Each case reads the Data child and hands it to one parser. The supported set differs
            // from Export: ConfigPrams, Traceability, PlayList, AiCode, BarcodeFormat, Clear,
            // FlexiBarcode and Advertisement can be read here but not written.
            switch (DataType)
            {
                case Enums.YapDataTypes.PLU:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    listPlu = this.PrzygotujImportujNaPodstawieObiektu_Plu(xmlMain);
                    this._file.PluList = listPlu;

                    // After the PLUs load, their optional advertisement, second-name and shop-name
                    // records are copied into file-level lists, skipping PLUs that have none. Each
                    // record keeps the PLU number that was assigned to it during parsing.
                    foreach (IYapNETPlu item in this._file.PluList) 
                    { if (item.Advertisement != null) { this._file.AdvertisementList.Add(item.Advertisement); } }

                    foreach (IYapNETPlu item in this._file.PluList) 
                    { if (item.SecondName != null) { this._file.SecondNameList.Add(item.SecondName); } }
                    
                    foreach (IYapNETPlu item in this._file.PluList) 
                    { if (item.ShopName != null) { this._file.ShopNameList.Add(item.ShopName); } }
                    break;
                case Enums.YapDataTypes.PLUTexts:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempPluTEstsList = PrzygotujImportujNaPodstawieObiektu_PluTexts(xmlMain);
                    this._file.PluTextsList = tempPluTEstsList;
                    break;
                case Enums.YapDataTypes.PresetKeys:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    listPresetKey = this.PrzygotujImportujNaPodstawieObiektu_PresetKey(xmlMain);
                    this._file.PresetKeyList = listPresetKey;
                    break;
                case Enums.YapDataTypes.Label:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    listLabel = this.PrzygotujImportujNaPodstawieObiektu_Label(xmlMain);
                    this._file.LabelList = listLabel;
                    break;
                case Enums.YapDataTypes.ConfigPrams:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    configParams = this.PrzygotujImportujNaPodstawieObiektu_ConfigParams(xmlMain);
                    this._file.ConfigParams = configParams;
                    break;
                case Enums.YapDataTypes.Traceability:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    traceabityItemsList = PrzygotujImportujNaPodstawieObiektu_Traceability(xmlMain);
                    this._file.TraceabilityList = traceabityItemsList;
                    break;
                case Enums.YapDataTypes.PlayList:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempPlayListList = PrzygotujImportujNaPodstawieObiektu_PlayList(xmlMain);
                    this._file.PlayList = tempPlayListList;
                    break;
                case Enums.YapDataTypes.AiCode:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempAiCodeItemsList = PrzygotujImportujNaPodstawieObiektu_AiCode(xmlMain);
                    this._file.AiCodeList = tempAiCodeItemsList;
                    break;
                case Enums.YapDataTypes.BarcodeFormat:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempBarCodeItemsList = PrzygotujImportujNaPodstawieObiektu_BarCode(xmlMain);
                    this._file.BarCodeList = tempBarCodeItemsList;
                    break;
                case Enums.YapDataTypes.Clear:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    // A Clear file carries only the name of the data type to clear, parsed with
                    // Enum.Parse. An unknown name throws ArgumentException, which this case does
                    // not wrap.
                    this._file.ClearDataType = (Enums.YapDataTypes)Enum.Parse(typeof(Enums.YapDataTypes), xmlMain.SelectSingleNode("DataType").InnerText);
                    break;
                case Enums.YapDataTypes.FlexiBarcode:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempFlexiBarcodeList = PrzygotujImportujNaPodstawieObiektu_FlexiBarCode(xmlMain);
                    this._file.FlexiBarcodeList = tempFlexiBarcodeList;
                    break;
                case Enums.YapDataTypes.Advertisement:
                    xmlMain = xmlNode.SelectSingleNode("Data");
                    tempAdvertisementItemList = PrzygotujImportujNaPodstawieObiektu_Advertisement(xmlMain);
                    this._file.AdvertisementList = tempAdvertisementItemList;
                    break;
                default:
                    throw new Exception("Nieznany typ pliku wejsciowego: " + this._file.Type);
            }
        }

        /// <summary>
        /// Reads advertisement records. Each Item gives a number, a label number and its Line
        /// children as text and font pairs, in document order.
        /// </summary>
        private List<IYapNETAdvertisement> PrzygotujImportujNaPodstawieObiektu_Advertisement (XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETAdvertisement> listTxt = new List<IYapNETAdvertisement>();
            try
            {
                IYapNETAdvertisement item;
                IYapDataTextAndFont itemText;

                // Only elements named Item directly under Data are read. A Data node with none
                // gives an empty list, not an error.
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Item"))
                {
                    item = new AdvertisementRecord();

                    item.TextNumber = Convert.ToInt32(xmlItem.SelectSingleNode("Number").InnerText);
                    item.LabelNumber = xmlItem.SelectSingleNode("LabelNumber").InnerText;

                    foreach (XmlNode xmlTxtItem in xmlItem.SelectNodes("Line")) {
                        itemText = new YapDataTextAndFont();
                        itemText.Font = xmlTxtItem.SelectSingleNode("Font").InnerText;
                        itemText.Text = xmlTxtItem.SelectSingleNode("Text").InnerText;
                        
                        item.TextLineList.Add(itemText);
                    }
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                // The rethrown message includes the whole Data text so the failing input can be
                // found, and the original exception is kept as InnerException.
                throw new Exception("Błąd generowanie listy komunikatów reklamowych z XML: " + e.Message + Environment.NewLine + xmlTxt.InnerText, e);
            }
            return listTxt;
        }

        /// <summary>
        /// Reads flexible barcode settings from Data/Item. activeFieldName is updated before every
        /// field, so a parse failure reports which element failed as well as the node's text.
        /// </summary>
        private List<IYapNETFlexiBarcode> PrzygotujImportujNaPodstawieObiektu_FlexiBarCode(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETFlexiBarcode> listTxt = new List<IYapNETFlexiBarcode>();
            IYapNETFlexiBarcode item = null;

            String activeFieldName = String.Empty;
            XmlNode activetNode = null;

            try
            {
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Item"))
                {
                    activetNode = xmlItem;
                    item = new FlexiBarcodeSettings();

                    // The label must be set before the read that can fail. For example, a
                    // non-numeric BarcodeNumber produces a message ending with the BarcodeNumber
                    // field name.
                    activeFieldName = "BarcodeNumber";
                    item.BarcodeNumber = Convert.ToInt32(xmlItem.SelectSingleNode("BarcodeNumber").InnerText);
                    activeFieldName = "FlagType";
                    item.FlagType = xmlItem.SelectSingleNode("FlagType").InnerText;
                    activeFieldName = "ItemCodeDigitNumber";
                    item.ItemCodeDigitNumber = Convert.ToInt32(xmlItem.SelectSingleNode("ItemCodeDigitNumber").InnerText);
                    activeFieldName = "ProgramData1DigitNumber";
                    item.ProgramData1DigitNumber = Convert.ToInt32(xmlItem.SelectSingleNode("ProgramData1DigitNumber").InnerText);
                    activeFieldName = "ProgramData2DigitNumber";
                    item.ProgramData2DigitNumber = Convert.ToInt32(xmlItem.SelectSingleNode("ProgramData2DigitNumber").InnerText);
                    activeFieldName = "ProgramData1";
                    item.ProgramData1 = xmlItem.SelectSingleNode("ProgramData1").InnerText;
                    activeFieldName = "ProgramData2";
                    item.ProgramData2 = xmlItem.SelectSingleNode("ProgramData2").InnerText;
                    activeFieldName = "FlexiBarcodeDigitNumber";
                    item.FlexiBarcodeDigitNumber = Convert.ToInt32(xmlItem.SelectSingleNode("FlexiBarcodeDigitNumber").InnerText);
                    activeFieldName = "CheckDigit";
                    item.CheckDigit = xmlItem.SelectSingleNode("CheckDigit").InnerText;
                    activeFieldName = "ProgramData1Shift";
                    item.ProgramData1Shift = xmlItem.SelectSingleNode("ProgramData1Shift").InnerText;
                    activeFieldName = "ProgramData2Shift";
                    item.ProgramData2Shift = xmlItem.SelectSingleNode("ProgramData2Shift").InnerText;
                    
                    //-- koniec pętli
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy FlexiBarCode z XML: " + e.Message + " w polu: " + activeFieldName + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        private List<IYapNETBarcode> PrzygotujImportujNaPodstawieObiektu_BarCode(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETBarcode> listTxt = new List<IYapNETBarcode>();
            IYapNETBarcode item;
            IYapNETBarcodeItem itemField;

            XmlNode activetNode = null;

            try
            {
                // Barcode records are read from BarcodeFormat elements, not Item. Each one lists
                // its Field children under Fields, and a missing Fields element fails with a null
                // reference.
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("BarcodeFormat"))
                {
                    activetNode = xmlItem;

                    item = new BarcodeRecord();

                    item.Number = Convert.ToInt32(xmlItem.SelectSingleNode("Number").InnerText);
                    item.Name = xmlItem.SelectSingleNode("Name").InnerText;
                    item.Type = xmlItem.SelectSingleNode("Type").InnerText;

                    foreach (XmlNode xmlTxtItem in xmlItem.SelectSingleNode("Fields").SelectNodes("Field"))
                    {
                        itemField = new BarcodeItem2();
                        itemField.AiCodeLinkedNumber = Convert.ToInt32(xmlTxtItem.SelectSingleNode("AiCodeLinkedNumber").InnerText);
                        itemField.StatusField = xmlTxtItem.SelectSingleNode("StatusField").InnerText;

                        item.ItemList.Add(itemField);

                        // Code128 fields carry their own nested AiCode definition, parsed with the
                        // AiCode reader on the field node. That reader returns only AiCode
                        // children of this field.
                        if (item.Type == "Code128") { 
                            List<IYapNETAiCode> listCode128 = this.PrzygotujImportujNaPodstawieObiektu_AiCode(xmlTxtItem);
                            // The nested definition is attached only when exactly one AiCode was
                            // found. Zero or several leave Code128Field as the field object set
                            // it.
                            if (listCode128.Count == 1){itemField.Code128Field = listCode128[0];}
                        }
                    }
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy BarCode z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        private List<IYapNETAiCode> PrzygotujImportujNaPodstawieObiektu_AiCode(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETAiCode> listTxt = new List<IYapNETAiCode>();
            IYapNETAiCode item;
            IYapNETAiCodeItem itemField;

            XmlNode activetNode = null;

            try
            {
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("AiCode"))
                {
                    activetNode = xmlItem;

                    item = new AiCodeRecord();

                    item.Number = Convert.ToInt32(xmlItem.SelectSingleNode("Number").InnerText);
                    item.Name = xmlItem.SelectSingleNode("Name").InnerText;

                    itemField = new AiCodeItem();

                    // The Field directly under AiCode becomes FieldDefault, and each Fields/Field
                    // becomes a list entry. Both must exist, or the reads fail with a null
                    // reference and the error message names this AiCode node.
                    itemField.DataDigits = Convert.ToInt32(xmlItem.SelectSingleNode("Field").SelectSingleNode("DataDigits").InnerText);
                    itemField.DataFlag = Convert.ToInt32(xmlItem.SelectSingleNode("Field").SelectSingleNode("DataFlag").InnerText);
                    itemField.DataSource = xmlItem.SelectSingleNode("Field").SelectSingleNode("DataSource").InnerText;
                    itemField.DataType = xmlItem.SelectSingleNode("Field").SelectSingleNode("DataType").InnerText;
                    itemField.DataPreset = xmlItem.SelectSingleNode("Field").SelectSingleNode("DataPreset").InnerText;
                    itemField.DataSize = xmlItem.SelectSingleNode("Field").SelectSingleNode("DataSize").InnerText;

                    item.FieldDefault = itemField;

                    foreach (XmlNode xmlTxtItem in xmlItem.SelectSingleNode("Fields").SelectNodes("Field"))
                    {
                        itemField = new AiCodeItem();

                        itemField.DataDigits = Convert.ToInt32(xmlTxtItem.SelectSingleNode("DataDigits").InnerText);
                        itemField.DataFlag = Convert.ToInt32(xmlTxtItem.SelectSingleNode("DataFlag").InnerText);
                        itemField.DataSource = xmlTxtItem.SelectSingleNode("DataSource").InnerText;
                        itemField.DataType = xmlTxtItem.SelectSingleNode("DataType").InnerText;
                        itemField.DataPreset = xmlTxtItem.SelectSingleNode("DataPreset").InnerText;
                        itemField.DataSize = xmlTxtItem.SelectSingleNode("DataSize").InnerText;

                        item.ItemList.Add(itemField);
                    }
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy AiCode z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        /// <summary>
        /// Reads text collections: each Texts element gives a Number and one line per Item child,
        /// each line read as a Font and Text pair.
        /// </summary>
        private List<IYapNETPluTexts> PrzygotujImportujNaPodstawieObiektu_PluTexts(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETPluTexts> listTxt = new List<IYapNETPluTexts>();
            try
            {
                IYapNETPluTexts item;

                IYapDataTextAndFont itemTxt;

                //--listOfTexts list
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Texts"))
                {
                    //-- list
                    item = new TextCollection();
                    // Convert.ToInt32 throws FormatException on non-numeric text. The catch below
                    // turns that into an exception carrying the whole Data text.
                    item.TextNumber = Convert.ToInt32(xmlItem.SelectSingleNode("Number").InnerText);

                    //--lista wyświetlania, pluneccary
                    foreach (XmlNode xmlTxtItem in xmlItem.SelectNodes("Item"))
                    {
                        // Only the first Font and first Text inside each Item are read, one line
                        // per Item.
                        itemTxt = new YapDataTextAndFont();
                        itemTxt.Font = xmlTxtItem.SelectSingleNode("Font").InnerText;
                        itemTxt.Text = xmlTxtItem.SelectSingleNode("Text").InnerText;

                        item.TextList.Add(itemTxt);

                    }
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy tekstów z XML: " + e.Message + Environment.NewLine + xmlTxt.InnerText, e);
            }
            return listTxt;
        }

        private List<IYapNETPlayList> PrzygotujImportujNaPodstawieObiektu_PlayList(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETPlayList> listTxt = new List<IYapNETPlayList>();
            IYapNETPlayList item;

            XmlNode activetNode = null;

            String xmlNodeKeyName = "";
            int tempPlaylistNumber = -1;
            try
            {
                //--listOfTexts list
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Item"))
                {
                    // Each top-level Item is one named play list, and its own nested Item children
                    // are the entries. activetNode remembers the list being read for the error
                    // message.
                    activetNode = xmlItem;
                    xmlNodeKeyName = xmlItem.SelectSingleNode("Name").InnerText;
                    // The name decides the play-list number: FullScreenPlayList becomes 1 and
                    // ContextScreenPlayList becomes 2. Any other name except PluPlayList stops the
                    // import.
                    switch (xmlNodeKeyName)
                    {
                        case "FullScreenPlayList":
                            tempPlaylistNumber = 1;
                            break;
                        case "ContextScreenPlayList":
                            tempPlaylistNumber = 2;
                            break;
                        // PluPlayList is accepted as a valid name but its entries are not read;
                        // the empty branch below skips them.
                        case "PluPlayList":
                            break;
                        default:
                            throw new Exception("Błędna nazwa playlisty (FullScreenPlayList / ContextScreenPlayList).");
                    }
                    if (xmlNodeKeyName == "PluPlayList") { }
                    else
                    {
                        foreach (XmlNode xmlTxtItem in xmlItem.SelectNodes("Item"))
                        {
                            //-- list
                            item = new PlaylistEntry();

                            //-- przypisane do PlayAll i context screen
                            item.PlaylistNumber = tempPlaylistNumber;

                            // Every entry requires all six child elements. Start and end times
                            // stay as strings without being parsed.
                            item.FileNumber = Convert.ToInt32(xmlTxtItem.SelectSingleNode("FileNumber").InnerText);
                            item.HtmlFile = xmlTxtItem.SelectSingleNode("HtmlFile").InnerText;
                            item.VideoFile = xmlTxtItem.SelectSingleNode("VideoFile").InnerText;
                            item.StartDateTime = xmlTxtItem.SelectSingleNode("StartDateTime").InnerText;
                            item.EndDateTime = xmlTxtItem.SelectSingleNode("EndDateTime").InnerText;
                            // The file value is multiplied by 1000. For example, a Delay of 5 is
                            // stored as 5000.
                            item.Delay = Convert.ToInt32(xmlTxtItem.SelectSingleNode("Delay").InnerText) * 1000;
                            // Every entry records the name of its list, so entries from both lists
                            // can sit together in the one returned list and still be told apart.
                            item.Name = xmlNodeKeyName;

                            //-- koniec pętli
                            listTxt.Add(item);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie playlisty z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        private List<IYapNETTraceabilityItem> PrzygotujImportujNaPodstawieObiektu_Traceability(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETTraceabilityItem> listTxt = new List<IYapNETTraceabilityItem>();
            IYapNETTraceabilityItem item;

            XmlNode activetNode = null;

            try
            {
                //--listOfTexts list

                foreach (XmlNode xmlItem in xmlTxt)
                {
                    // Every child node of Data is taken as one record whatever its element name,
                    // so anything inside Data that is not a traceability record fails on the first
                    // required field.
                    activetNode = xmlItem;
                    item = new TraceabilityItem();
                    item.Number = xmlItem.SelectSingleNode("Number").InnerText;
                    // This constructor receives the font first and the text second, the reverse of
                    // the order the elements are read elsewhere.
                    item.BornCountry = new YapDataTextAndFont(xmlItem.SelectSingleNode("BornCountry").SelectSingleNode("Font").InnerText, xmlItem.SelectSingleNode("BornCountry").SelectSingleNode("Text").InnerText);

                    // FattenCountries may list any number of Item children. A FattenCountries
                    // element with none leaves that list empty.
                    foreach (XmlNode xmlTxtItem in xmlItem.SelectSingleNode("FattenCountries").SelectNodes("Item"))
                    {                        
                        item.FattenCountries.Add(new YapDataInterface.DataObjects.YapDataTextAndFont(xmlTxtItem.SelectSingleNode("Font").InnerText, xmlTxtItem.SelectSingleNode("Text").InnerText));
                    }

                    // These assignments write into SlaughterHouse and SlaughterHouseCountry
                    // objects that the new TraceabilityItem already holds. Nothing is created for
                    // them here.
                    item.SlaughterHouse.Font = xmlItem.SelectSingleNode("SlaughterHouse").SelectSingleNode("Font").InnerText;
                    item.SlaughterHouse.Text = xmlItem.SelectSingleNode("SlaughterHouse").SelectSingleNode("Text").InnerText;
                    item.SlaughterHouseCountry.Font = xmlItem.SelectSingleNode("SlaughterHouse").SelectSingleNode("Country").SelectSingleNode("Font").InnerText;
                    item.SlaughterHouseCountry.Text = xmlItem.SelectSingleNode("SlaughterHouse").SelectSingleNode("Country").SelectSingleNode("Text").InnerText;

                    IYapNETCuttingHallsItem cuttingHallItem = null ;
                    // A CuttingHalls element with empty text adds no cutting hall. Otherwise
                    // exactly one entry is built from its Font, Text and Country children.
                    if (xmlItem.SelectSingleNode("CuttingHalls").InnerText != "")
                    {
                        cuttingHallItem = new CuttingHallsItem2();

                        cuttingHallItem.CuttingHall.Font = xmlItem.SelectSingleNode("CuttingHalls").SelectSingleNode("Font").InnerText;
                        cuttingHallItem.CuttingHall.Text = xmlItem.SelectSingleNode("CuttingHalls").SelectSingleNode("Text").InnerText;
                        cuttingHallItem.Country.Font = xmlItem.SelectSingleNode("CuttingHalls").SelectSingleNode("Country").SelectSingleNode("Font").InnerText;
                        cuttingHallItem.Country.Text = xmlItem.SelectSingleNode("CuttingHalls").SelectSingleNode("Country").SelectSingleNode("Text").InnerText;
                        item.CuttingHallsList.Add(cuttingHallItem);
                    }

                    item.ReferenceCode = xmlItem.SelectSingleNode("ReferenceCode").InnerText;
                    item.ReferenceDate = xmlItem.SelectSingleNode("ReferenceDate").InnerText;
                    item.CountryOfOrigin.Font = xmlItem.SelectSingleNode("CountryOfOrigin").SelectSingleNode("Font").InnerText;
                    item.CountryOfOrigin.Text = xmlItem.SelectSingleNode("CountryOfOrigin").SelectSingleNode("Text").InnerText;
                    item.GtinNumber = xmlItem.SelectSingleNode("GtinNumber").InnerText;
                    item.LinkedGTINNumber = xmlItem.SelectSingleNode("LinkedGTINNumber").InnerText;
                    item.Kind = xmlItem.SelectSingleNode("Kind").InnerText;
                    item.Category = xmlItem.SelectSingleNode("Category").InnerText;
                    item.Type = xmlItem.SelectSingleNode("Type").InnerText;
                    item.Breed.Font = xmlItem.SelectSingleNode("Breed").SelectSingleNode("Font").InnerText;
                    item.Breed.Text = xmlItem.SelectSingleNode("Breed").SelectSingleNode("Text").InnerText;
                    item.LotNumber = xmlItem.SelectSingleNode("LotNumber").InnerText;
                    item.EarTag = xmlItem.SelectSingleNode("EarTag").InnerText;
                    item.EatDate = xmlItem.SelectSingleNode("EatDate").InnerText;
                    // Weight must be an integer string. Text like "1.5" makes Convert.ToInt32
                    // throw, and the error message then shows the record's text.
                    item.Weight = Convert.ToInt32(xmlItem.SelectSingleNode("Weight").InnerText);
                    item.ContactReference = xmlItem.SelectSingleNode("ContactReference").InnerText;
                    item.SupplierName = xmlItem.SelectSingleNode("SupplierName").InnerText;
                    item.SupplierAddress1 = xmlItem.SelectSingleNode("SupplierAddress1").InnerText;
                    item.SupplierAddress2 = xmlItem.SelectSingleNode("SupplierAddress2").InnerText;
                    item.SupplierCode = xmlItem.SelectSingleNode("SupplierCode").InnerText;
                    
                    //-- koniec pętli
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy pochodzenia z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        /// <summary>
        /// Reads the single configuration record from Data. The fields are a DateTime flag, two
        /// shop-name lines, a required password and four optional mode passwords.
        /// </summary>
        private IYapNETConfigParams PrzygotujImportujNaPodstawieObiektu_ConfigParams(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            IYapNETConfigParams item = new ConfigParamsRecord();

            try
            {
                // Convert.ToBoolean accepts only "True" or "False", in any letter case. A value
                // such as "1" throws FormatException.
                item.DateTime = Convert.ToBoolean(xmlTxt.SelectSingleNode("DateTime").InnerText);
                
                IYapDataTextAndFont tempTxtFont = new YapDataTextAndFont();
                tempTxtFont.Text = xmlTxt.SelectSingleNode("ShopName").SelectSingleNode("Line1").SelectSingleNode("Text").InnerText ;
                tempTxtFont.Font = xmlTxt.SelectSingleNode("ShopName").SelectSingleNode("Line1").SelectSingleNode("Font").InnerText ;
                item.ShopNameLine1 = tempTxtFont;

                tempTxtFont = new YapDataTextAndFont();
                tempTxtFont.Text = xmlTxt.SelectSingleNode("ShopName").SelectSingleNode("Line2").SelectSingleNode("Text").InnerText;
                tempTxtFont.Font = xmlTxt.SelectSingleNode("ShopName").SelectSingleNode("Line2").SelectSingleNode("Font").InnerText;
                item.ShopNameLine2 = tempTxtFont;
                
                item.Password = xmlTxt.SelectSingleNode("Pass").InnerText;
                // These four elements are optional. A missing one leaves that property as the new
                // record set it.
                if (xmlTxt.SelectSingleNode("SModePassword") != null) { item.SModePassword = xmlTxt.SelectSingleNode("SModePassword").InnerText; }
                if (xmlTxt.SelectSingleNode("XModePassword") != null) { item.XModePassword = xmlTxt.SelectSingleNode("XModePassword").InnerText; }
                if (xmlTxt.SelectSingleNode("ZModePassword") != null) { item.ZModePassword = xmlTxt.SelectSingleNode("ZModePassword").InnerText; }
                if (xmlTxt.SelectSingleNode("PModePassword") != null) { item.PModePassword = xmlTxt.SelectSingleNode("PModePassword").InnerText; }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie parametrów konfiguracyjnych: " + e.Message + Environment.NewLine + xmlNode.InnerText, e);
            }
            return item;
        }

        private List<IYapNETLabel> PrzygotujImportujNaPodstawieObiektu_Label(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETLabel> listTxt = new List<IYapNETLabel>();
            IYapNETLabel item;
            IYapNETLabelItem itemLabelItem;

            try
            {
                // Reads label layouts from Data/Label. LabelNumber, Width and Height are kept as
                // text, and the per-field geometry is parsed to double.
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Label"))
                {
                    item = new LabelDefinition();

                    item.LabelNumber = xmlItem.SelectSingleNode("LabelNumber").InnerText;
                    item.Width = xmlItem.SelectSingleNode("Width").InnerText;
                    item.Height = xmlItem.SelectSingleNode("Height").InnerText;
                    
                    // Each optional label attribute is applied only when its element exists and
                    // has text, so older files without GAP, Name, BackFeed or UseBackFeed keep the
                    // record's own values.
                    if (xmlItem.SelectSingleNode("GAP")!=null && xmlItem.SelectSingleNode("GAP").InnerText != "" ){
                        item.GAP = xmlItem.SelectSingleNode("GAP").InnerText;
                    }
                    if (xmlItem.SelectSingleNode("Name") != null && xmlItem.SelectSingleNode("Name").InnerText != "")
                    {
                        item.Name = xmlItem.SelectSingleNode("Name").InnerText;
                    }
                    if (xmlItem.SelectSingleNode("BackFeed") != null && xmlItem.SelectSingleNode("BackFeed").InnerText != "")
                    {
                        item.BackFeed = xmlItem.SelectSingleNode("BackFeed").InnerText ;
                    }
                    if (xmlItem.SelectSingleNode("UseBackFeed") != null && xmlItem.SelectSingleNode("UseBackFeed").InnerText != "")
                    {
                        item.UseBackFeed = Convert.ToBoolean(xmlItem.SelectSingleNode("UseBackFeed").InnerText);
                    }
                    //--istnieje ne wszystkich etykietach
                    if (xmlItem.SelectSingleNode("PrePrint") != null && xmlItem.SelectSingleNode("PrePrint").InnerText != "")
                    {
                        item.PrePrint = xmlItem.SelectSingleNode("PrePrint").InnerText;
                    }

                    //--items, lista pod elementów
                    XmlNode xmlItemListItems = xmlItem.SelectSingleNode("Items");
                    // Items is required under each Label. Each Item child gives one field, and
                    // this code does not check for duplicate field names.
                    foreach (XmlNode xmlItems in xmlItemListItems.SelectNodes("Item"))
                    {
                            //-- nowy element
                            itemLabelItem = new Labels.YapNETLabelItem();

                            // Fields from FieldName through Font are required. A missing one ends
                            // the whole label import with an exception carrying all of Data's
                            // text.
                            itemLabelItem.FieldName =  xmlItems.SelectSingleNode("FieldName").InnerText;
                            // A ',' in the file is turned into '.' before parsing, for example
                            // "1,5" becomes "1.5". Parsing uses the invariant culture, so the
                            // result does not depend on the current culture's decimal separator.
                            itemLabelItem.X = Convert.ToDouble(xmlItems.SelectSingleNode("X").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            itemLabelItem.Y = Convert.ToDouble(xmlItems.SelectSingleNode("Y").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            itemLabelItem.FrameWidth = Convert.ToDouble(xmlItems.SelectSingleNode("Width").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            itemLabelItem.FrameHeight = Convert.ToDouble(xmlItems.SelectSingleNode("Height").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            itemLabelItem.Status =  xmlItems.SelectSingleNode("Status").InnerText ;
                            itemLabelItem.Angle = Convert.ToInt16 (xmlItems.SelectSingleNode("Angle").InnerText);
                            itemLabelItem.FrameBorder = Convert.ToInt16(xmlItems.SelectSingleNode("FrameBorder").InnerText);
                            if (xmlItems.SelectSingleNode("CharSeparator") != null && xmlItems.SelectSingleNode("CharSeparator").InnerText != "")
                            {
                                itemLabelItem.CharSeparator = xmlItems.SelectSingleNode("CharSeparator").InnerText ;
                            }
                            if (xmlItems.SelectSingleNode("WordWrap") != null && xmlItems.SelectSingleNode("WordWrap").InnerText != "")
                            {
                                itemLabelItem.WordWrap = Convert.ToBoolean(xmlItems.SelectSingleNode("WordWrap").InnerText);
                            }
                            if (xmlItems.SelectSingleNode("PrintCharSeparatorAtLineEnd") != null && xmlItems.SelectSingleNode("PrintCharSeparatorAtLineEnd").InnerText != "")
                            {
                                itemLabelItem.PrintCharSeparatorAtLineEnd = Convert.ToBoolean(xmlItems.SelectSingleNode("PrintCharSeparatorAtLineEnd").InnerText);
                            }

                            if (xmlItems.SelectSingleNode("IgnoreLinefeed") != null && xmlItems.SelectSingleNode("IgnoreLinefeed").InnerText != "")
                            {
                                itemLabelItem.IgnoreLinefeed = Convert.ToBoolean(xmlItems.SelectSingleNode("IgnoreLinefeed").InnerText);
                            }

                            itemLabelItem.ImageNumber =  xmlItems.SelectSingleNode("ImageNumber").InnerText;
                            itemLabelItem.Font = xmlItems.SelectSingleNode("Font").InnerText;

                            //-- textsline - element wyświetlania
                            IYapDataTextAndFont itemLabelText;
                            // Texts is required for every field, even one with no lines.
                            XmlNode xmlItemsTexts = xmlItems.SelectSingleNode("Texts");
                            foreach(XmlNode xmlItemText in xmlItemsTexts.SelectNodes("Item") )
                            {                                
                                itemLabelText = new YapDataTextAndFont();
                                itemLabelText.Font = xmlItemText.SelectSingleNode("Font").InnerText;
                                itemLabelText.Text = xmlItemText.SelectSingleNode("Text").InnerText;
                                // Empty lines are dropped here, mirroring export, which skips them
                                // too.
                                if (itemLabelText.Text != "") { itemLabelItem.TextList.Add(itemLabelText); }
                            }
                            itemLabelItem.NumberOfDigits = xmlItems.SelectSingleNode("NumberOfDigits").InnerText ;
                            itemLabelItem.Alignment = xmlItems.SelectSingleNode("Alignment").InnerText;

                            // Fields whose Status is exactly "NoPrint" are parsed but not kept in
                            // the label. Other status values are kept.
                            if (itemLabelItem.Status != "NoPrint")
                            {
                                item.ItemsList.Add(itemLabelItem);
                            }

                            // These options are set after the field was added to the list. The
                            // list holds the same object, so the values still reach the kept
                            // field.
                            if (xmlItems.SelectSingleNode("BarcodeSegmentType") != null && xmlItems.SelectSingleNode("BarcodeSegmentType").InnerText != "")
                            {
                                itemLabelItem.BarcodeSegmentType = (Enums.YapBarcodeSegmentTypes)Enum.Parse(typeof(Enums.YapBarcodeSegmentTypes), xmlItems.SelectSingleNode("BarcodeSegmentType").InnerText);
                            }
                            if (xmlItems.SelectSingleNode("BarcodeSizesType") != null && xmlItems.SelectSingleNode("BarcodeSizesType").InnerText != "")
                            {
                                itemLabelItem.BarcodeSizesType = (Enums.YapBarcodeSizesTypes)Enum.Parse(typeof(Enums.YapBarcodeSizesTypes), xmlItems.SelectSingleNode("BarcodeSizesType").InnerText);
                            }
                            if (xmlItems.SelectSingleNode("CharMargin") != null && xmlItems.SelectSingleNode("CharMargin").InnerText != "")
                            {
                                itemLabelItem.CharMargin = Convert.ToInt32(xmlItems.SelectSingleNode("CharMargin").InnerText);
                            }
                            if (xmlItems.SelectSingleNode("LineMargin") != null && xmlItems.SelectSingleNode("LineMargin").InnerText != "")
                            {
                                itemLabelItem.LineMargin = Convert.ToInt32(xmlItems.SelectSingleNode("LineMargin").InnerText);
                            }
                            if (xmlItems.SelectSingleNode("FontPriority") != null && xmlItems.SelectSingleNode("FontPriority").InnerText != "")
                            {
                                itemLabelItem.FontPriority = xmlItems.SelectSingleNode("FontPriority").InnerText;
                            }
                            if (xmlItems.SelectSingleNode("Linerless") != null && xmlItems.SelectSingleNode("Linerless").InnerText != "")
                            {
                                itemLabelItem.Linerless = Convert.ToBoolean(xmlItems.SelectSingleNode("Linerless").InnerText);
                            }
                    }
                    listTxt.Add(item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy etykiet z XML: " + e.Message + Environment.NewLine + xmlTxt.InnerText, e);
            }
            return listTxt;
        }

        private List<IYapNETPresetKey> PrzygotujImportujNaPodstawieObiektu_PresetKey(XmlNode xmlNode)
        {
            XmlNode xmlTxt = xmlNode;
            List<IYapNETPresetKey> listTxt = new List<IYapNETPresetKey>();
            IYapNETPresetKey item;

            XmlNode activetNode = null;

            try
            {                
                // Only Item children of Data are read.
                foreach (XmlNode xmlItem in xmlTxt.SelectNodes("Item"))
                {
                    // Items with an empty Number are skipped silently and never reach the list.
                    if (xmlItem.SelectSingleNode("Number").InnerText != "")
                    {
                        activetNode = xmlItem;
                        item = new PresetKey2();

                        item.PresetNumber = int.Parse(xmlItem.SelectSingleNode("Number").InnerText);
                        item.PresetKeySwitch = xmlItem.SelectSingleNode("KeySwitch").InnerText;
                        // The number is cast straight into the enum without a range check. For
                        // example, a Status of 99 is stored as an enum value with no named member.
                        item.PresetStatus = (Synenia.Driver.YapDigiFiles.Enums.YapPresetStatusTypes)int.Parse(xmlItem.SelectSingleNode("Status").InnerText);
                        item.PresetCSize = int.Parse(xmlItem.SelectSingleNode("CSize").InnerText);
                        item.PresetName = xmlItem.SelectSingleNode("Name").InnerText;
                        item.PresetRefererToFile = int.Parse(xmlItem.SelectSingleNode("RefererToFile").InnerText);
                        item.PresetButtonWidth = int.Parse(xmlItem.SelectSingleNode("ButtonWidth").InnerText);
                        item.PresetButtonHeight = int.Parse(xmlItem.SelectSingleNode("ButtonHeight").InnerText);
                        item.SystemFile = xmlItem.SelectSingleNode("SystemFile").InnerText;
                        item.Border = int.Parse(xmlItem.SelectSingleNode("Border").InnerText);
                        item.ImageNumber = int.Parse(xmlItem.SelectSingleNode("ImageNumber").InnerText);
                        item.ImageFile = xmlItem.SelectSingleNode("ImageFile").InnerText;
                        item.DisplayNumber = int.Parse(xmlItem.SelectSingleNode("DisplayNumber").InnerText);
                        // When PresetColor is missing, the DisplayNumber text is parsed as the
                        // colour instead.
                        item.PresetColor = (Synenia.Driver.YapDigiFiles.Enums.YapPresetColorTypes)int.Parse((xmlItem.SelectSingleNode("PresetColor") ?? xmlItem.SelectSingleNode("DisplayNumber")).InnerText);
                        item.PositionX = int.Parse(xmlItem.SelectSingleNode("PositionX").InnerText);
                        item.PositionY = int.Parse(xmlItem.SelectSingleNode("PositionY").InnerText);
                        item.PageNumber = int.Parse(xmlItem.SelectSingleNode("PageNumber").InnerText);

                        // Enum.Parse accepts either the type name or the numeric text that export
                        // writes.
                        item.PresetType = (Enums.YapDataKeyboardTypeTypes)Enum.Parse(typeof(Enums.YapDataKeyboardTypeTypes), xmlItem.SelectSingleNode("PresetType").InnerText);

                        // GroupNumber is read only for non-Mechanical keys, and only when
                        // non-empty. The element must still exist for those types, or the read
                        // throws.
                        if (item.PresetType != Enums.YapDataKeyboardTypeTypes.Mechanical)
                        {
                            if (xmlItem.SelectSingleNode("GroupNumber").InnerText != "") { item.GroupNumber = int.Parse(xmlItem.SelectSingleNode("GroupNumber").InnerText); }
                        }

                        listTxt.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy klawiatur funkcyjnych z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
            return listTxt;
        }

        /// <summary>
        /// Reads Device elements. Seven elements are required, and the later port, FTP and Dpi
        /// settings are optional so files without them still load.
        /// </summary>
        private List<IYapNETDevice> PrzygotujImportujNaPodstawieObiektu_Devices(XmlNode xmlNode)
        {
            XmlNode activetNode = null;
            XmlNode xmlItems = xmlNode;
            List<IYapNETDevice> listDevice = new List<IYapNETDevice>();
            try
            {
                
                NetworkDevice tempDevice;
                foreach (XmlNode xmlItem in xmlItems.SelectNodes("Device"))
                {
                    activetNode = xmlItem;
                    tempDevice = new NetworkDevice();
                    // The required fields are read into a new NetworkDevice in the same order that
                    // export writes them.
                    tempDevice.IP = activetNode.SelectSingleNode("Ip").InnerText;
                    tempDevice.Model = activetNode.SelectSingleNode("Model").InnerText;
                    tempDevice.Interface = activetNode.SelectSingleNode("Interface").InnerText;
                    tempDevice.Firmware = activetNode.SelectSingleNode("Firmware").InnerText;
                    tempDevice.Name = activetNode.SelectSingleNode("Name").InnerText;
                    tempDevice.Manufacturer = activetNode.SelectSingleNode("Manufacturer").InnerText;
                    tempDevice.GUID = activetNode.SelectSingleNode("GUID").InnerText;

                    // Boolean.Parse takes "True" or "False" in any case. Export writes exactly
                    // those words.
                    if (activetNode.SelectSingleNode("DeleteBlankLine") != null) { tempDevice.DeleteBlankLine = Boolean.Parse(activetNode.SelectSingleNode("DeleteBlankLine").InnerText); }

                    if (activetNode.SelectSingleNode("TCPPort") != null) { tempDevice.TCPPort = activetNode.SelectSingleNode("TCPPort").InnerText; }
                    if (activetNode.SelectSingleNode("FTPCommandPort") != null) { tempDevice.FTPCommandPort = activetNode.SelectSingleNode("FTPCommandPort").InnerText; }
                    if (activetNode.SelectSingleNode("FTPDataPortMIN") != null) { tempDevice.FTPDataPortMIN = activetNode.SelectSingleNode("FTPDataPortMIN").InnerText; }
                    if (activetNode.SelectSingleNode("FTPDataPortMAX") != null) { tempDevice.FTPDataPortMAX = activetNode.SelectSingleNode("FTPDataPortMAX").InnerText; }

                    //-- dodane do dpi i active ftp
                    if (activetNode.SelectSingleNode("FtpActiveModeIPAddressAutoMode") != null) { tempDevice.FtpActiveModeIPAddressAutoMode = Boolean.Parse(activetNode.SelectSingleNode("FtpActiveModeIPAddressAutoMode").InnerText); }
                    // When the element exists but is empty, the address defaults to 127.0.0.1.
                    // When the element is absent, the property keeps the device's own value.
                    if (activetNode.SelectSingleNode("FtpActiveModeIPAddress") != null)
                    {
                        tempDevice.FtpActiveModeIPAddress = activetNode.SelectSingleNode("FtpActiveModeIPAddress").InnerText;
                        if (tempDevice.FtpActiveModeIPAddress == "") { tempDevice.FtpActiveModeIPAddress = "127.0.0.1"; }
                    }
                    if (activetNode.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl") != null) { tempDevice.FtpActiveModeGetExternalIPAddressUrl = activetNode.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl").InnerText; }
                    // Dpi is parsed only when present and non-empty. Int32.Parse throws on
                    // non-numeric text.
                    if (activetNode.SelectSingleNode("Dpi") != null) { if (activetNode.SelectSingleNode("Dpi").InnerText != "") { tempDevice.DPI = Int32.Parse(activetNode.SelectSingleNode("Dpi").InnerText); } }
                    
                    listDevice.Add(tempDevice);
                   
                    
                }
                // The list is returned inside the try, so only parse failures reach the catch.
                return listDevice;
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowania listy urządzeń: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
        }

        /// <summary>
        /// Reads PLU records from every child of Data. Required scalar fields come first, then the
        /// text sections, images, optional extras and linked name records, and finally the
        /// temperature bounds are put in order.
        /// </summary>
        private List<IYapNETPlu> PrzygotujImportujNaPodstawieObiektu_Plu(XmlNode xmlNode)
        {
            XmlNode xmlItems = xmlNode;
            List<IYapNETPlu> tempList = new List<IYapNETPlu>();
            YapDataInterface.DataObjects.YapNET.IYapNETPlu tempPlu;
            //--
            XmlNode xmlNodePluCommodityTexts;
            XmlNode xmlNodePluIngredients;
            XmlNode xmlNodePluSpecialMessages;
            XmlNode xmlNodePluImages;
            String key2;
            List<IYapDataTextAndFont> textList;

            String timeValue = String.Empty;
            XmlNode activetNode = null;
            try
            {

                // As with traceability, every child of Data is treated as a PLU whatever its
                // element name.
                foreach (XmlNode item in xmlItems)
                {
                    activetNode = item;

                    tempPlu = new PluRecord();
                    tempPlu.Plu = Int32.Parse(activetNode.SelectSingleNode("PluNr").InnerText);
                    // Only the exact text "1" sets the flag. Any other value, including "true",
                    // leaves it false.
                    if (activetNode.SelectSingleNode("IsWeighted").InnerText == "1") { tempPlu.IsWeighted = true; }
                    tempPlu.Label1Format = activetNode.SelectSingleNode("Label1Format").InnerText;
                    tempPlu.Label2Format = activetNode.SelectSingleNode("Label2Format").InnerText;

                    if (activetNode.SelectSingleNode("LabelSubTotal") != null)
                    {
                        if (activetNode.SelectSingleNode("LabelSubTotal").InnerText != "")
                        {
                            tempPlu.LabelSubTotalFormat = activetNode.SelectSingleNode("LabelSubTotal").InnerText;
                        }
                    }
                    if (activetNode.SelectSingleNode("LabelGrandTotal") != null)
                    {
                        if (activetNode.SelectSingleNode("LabelGrandTotal").InnerText != "")
                        {
                            tempPlu.LabelGrandTotalFormat = activetNode.SelectSingleNode("LabelGrandTotal").InnerText;
                        }
                    }
                    if (activetNode.SelectSingleNode("Labeler") != null)
                    {
                        if (activetNode.SelectSingleNode("Labeler").InnerText != "")
                        {
                            tempPlu.Labeler = activetNode.SelectSingleNode("Labeler").InnerText;
                        }
                    }
                    tempPlu.BarcodeFormat = activetNode.SelectSingleNode("BarcodeFormat").InnerText;
                    tempPlu.EAN = activetNode.SelectSingleNode("EAN").InnerText;
                    // Weight is the default right-side content. A present, non-empty
                    // BarcodeContent replaces it through Enum.Parse.
                    tempPlu.BarcodeRightSideContent = Enums.YapBarcodeRightSideContentType.Weight;
                    if (activetNode.SelectSingleNode("BarcodeContent") != null)
                    {
                        if (activetNode.SelectSingleNode("BarcodeContent").InnerText != "")
                        { tempPlu.BarcodeRightSideContent = (Enums.YapBarcodeRightSideContentType)Enum.Parse(typeof(Enums.YapBarcodeRightSideContentType), activetNode.SelectSingleNode("BarcodeContent").InnerText); }
                    }
                    //--
                    if (activetNode.SelectSingleNode("Delete").InnerText == "1") { tempPlu.Delete = true; }
                    // Convert.ToInt16 covers -32768 to 32767. A larger group number throws
                    // OverflowException.
                    tempPlu.Group = Convert.ToInt16(activetNode.SelectSingleNode("Group").InnerText);
                    tempPlu.Price = XmlConvert.ToDouble(activetNode.SelectSingleNode("Price").InnerText);
                    
                    // An empty Tare leaves the record's own tare. A present value must be an
                    // integer in XML number form.
                    if (activetNode.SelectSingleNode("Tare").InnerText != String.Empty){tempPlu.Tare = XmlConvert.ToInt32(activetNode.SelectSingleNode("Tare").InnerText);}
                    tempPlu.SellByDate = Convert.ToInt16(activetNode.SelectSingleNode("SellByDate").InnerText);
                    timeValue = activetNode.SelectSingleNode("SellByTime").InnerText;
                    // Pads hhmm text that lost a leading zero. For example, "830" becomes "0830",
                    // giving 8 hours and 30 minutes. The TimeSpan constructor accepts hours above
                    // 23, so "2500" becomes one day and one hour.
                    timeValue = timeValue.PadLeft(4, '0');
                    tempPlu.SellByTime = new TimeSpan(Int32.Parse(timeValue.Substring(0, 2)), Int32.Parse(timeValue.Substring(2, 2)), 0);
                    tempPlu.UsedByDate = Convert.ToInt16 (activetNode.SelectSingleNode("UsedByDate").InnerText);
                    tempPlu.PackedDate = Convert.ToInt16(activetNode.SelectSingleNode("PackedDate").InnerText);
                    timeValue = activetNode.SelectSingleNode("PackedTime").InnerText;
                    timeValue = timeValue.PadLeft(4, '0');
                    tempPlu.PackedTime = new TimeSpan(Int32.Parse(timeValue.Substring(0, 2)), Int32.Parse(timeValue.Substring(2, 2)), 0);
                    if (activetNode.SelectSingleNode("Traceability").InnerText == "1") { tempPlu.Traceability = true; }
                    tempPlu.Quantity = Convert.ToInt16(activetNode.SelectSingleNode("Quantity").InnerText);
                    tempPlu.QuantitySymbol = activetNode.SelectSingleNode("QuantitySymbol").InnerText;

                    //
                    xmlNodePluCommodityTexts = activetNode.SelectSingleNode("CommodityTexts");


                    textList = this.PrzygotujImportujNaPodstawieObiektu_PluTextLines(xmlNodePluCommodityTexts);
                    tempPlu.CommodityTexts = textList;
                    if (activetNode.SelectSingleNode("CommodityTexts").SelectSingleNode("LinearlessStatus") != null)
                    {
                        tempPlu.CommodityTextsLinearlessStatus = Convert.ToBoolean(activetNode.SelectSingleNode("CommodityTexts").SelectSingleNode("LinearlessStatus").InnerText);
                    }

                    xmlNodePluIngredients = activetNode.SelectSingleNode("Ingredients");
                    textList = this.PrzygotujImportujNaPodstawieObiektu_PluTextLines(xmlNodePluIngredients);
                    tempPlu.Ingredients = textList;
                    if (activetNode.SelectSingleNode("Ingredients").SelectSingleNode("LinearlessStatus") != null)
                    {
                        tempPlu.IngredientsLinearlessStatus = Convert.ToBoolean(activetNode.SelectSingleNode("Ingredients").SelectSingleNode("LinearlessStatus").InnerText);
                    }

                    xmlNodePluSpecialMessages = activetNode.SelectSingleNode("SpecialMessages");
                    textList = this.PrzygotujImportujNaPodstawieObiektu_PluTextLines(xmlNodePluSpecialMessages);
                    tempPlu.SpecialMessages = textList;
                    if (activetNode.SelectSingleNode("SpecialMessages").SelectSingleNode("LinearlessStatus") != null)
                    {
                        tempPlu.SpecialMessagesLinearlessStatus = Convert.ToBoolean(activetNode.SelectSingleNode("SpecialMessages").SelectSingleNode("LinearlessStatus").InnerText);
                    }

                    //-- image
                    xmlNodePluImages = activetNode.SelectSingleNode("Images");
                    int Move = 0;
                    IYapNETImageItem tempImageItem;
                    // Images is required. Each Item fills the next slot of tempPlu.Image, starting
                    // at index 0, in document order.
                    foreach (XmlNode itemTemp in xmlNodePluImages.SelectNodes("Item"))
                    {
                        tempImageItem = new YapNETImageItem();
                        // A bad Number or a missing Image element is swallowed. That slot then
                        // gets an image item left as its constructor made it, and later slots keep
                        // their positions.
                        try
                        {
                            int ImageNumber = Convert.ToInt32(itemTemp.SelectSingleNode("Number").InnerText);
                            string ImageData = itemTemp.SelectSingleNode("Image").InnerText;
                            //--
                            tempImageItem.Numer = ImageNumber;
                            tempImageItem.Image = ImageData;
                        }
                        catch { }
                        // Slots are written through the indexer rather than added, so more Item
                        // elements than the indexer accepts end the PLU import with the indexer's
                        // exception.
                        tempPlu.Image[Move] = tempImageItem;
                        Move = Move + 1;
                    }

                    // These three PC-scale elements are required. Export always writes them,
                    // possibly empty.
                    tempPlu.ImagePCScale = activetNode.SelectSingleNode("ImagePcScale").InnerText;
                    tempPlu.HtmlFileNamePCScale = activetNode.SelectSingleNode("HtmlFileNamePCScale").InnerText;
                    tempPlu.VideoFileNamePCScale = activetNode.SelectSingleNode("VideoFileNamePCScale").InnerText;

                    //--free code
                    if (activetNode.SelectSingleNode("FreeCode") != null) { if (activetNode.SelectSingleNode("FreeCode").InnerText != "") { tempPlu.FreeCode = activetNode.SelectSingleNode("FreeCode").InnerText; } }
                    // Min and max weight are read from MinWeight and MaxWeight. Export does not
                    // write these elements, so they come only from files made elsewhere.
                    if (activetNode.SelectSingleNode("MinWeight") != null) { if (activetNode.SelectSingleNode("MinWeight").InnerText != "") { tempPlu.WeightMin = Convert.ToInt32(activetNode.SelectSingleNode("MinWeight").InnerText); } }
                    if (activetNode.SelectSingleNode("MaxWeight") != null) { if (activetNode.SelectSingleNode("MaxWeight").InnerText != "") { tempPlu.WeightMax = Convert.ToInt32(activetNode.SelectSingleNode("MaxWeight").InnerText); } }
                   

                    //-- Nutrition
                    if (activetNode.SelectSingleNode("Nutrition") != null)
                    {
                        if (activetNode.SelectSingleNode("Nutrition").InnerText != "")
                        {

                            IYapNETNutritionItem item2 = null;
                            // Key and QuantityUnit must name members of their enums. Enum.Parse
                            // throws for unknown names, and the whole PLU import then fails.
                            foreach (XmlNode item1 in activetNode.SelectSingleNode("Nutrition").SelectNodes("Item"))
                            {
                                item2 = new YapNETNutritionItem();
                                item2.Key = (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames)Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames), item1.SelectSingleNode("Key").InnerText);
                                item2.CustomName = item1.SelectSingleNode("CustomName").InnerText;
                                item2.Percentage = Convert.ToDouble(item1.SelectSingleNode("Percentage").InnerText);
                                item2.Quantity = Convert.ToDouble(item1.SelectSingleNode("Quantity").InnerText.Replace('.', ','));
                                item2.QuantityUnit = (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes), item1.SelectSingleNode("QuantityUnit").InnerText);
                                tempPlu.NutritionList.Add(item2);
                            }
                        }
                    }

                    //--
                    if (activetNode.SelectSingleNode("PlutextStartIndex") != null) { if (activetNode.SelectSingleNode("PlutextStartIndex").InnerText != "") { tempPlu.PluTextStartIndex = Convert.ToInt32(activetNode.SelectSingleNode("PlutextStartIndex").InnerText); } }

                    //-- dodatkowe formaty kodów kreskowych
                    if (activetNode.SelectSingleNode("AdditionalBarcodeFormats") != null)
                    {
                        // An AdditionalBarcodeFormats element with no text is skipped, so an empty
                        // element does not produce empty entries.
                        if (activetNode.SelectSingleNode("AdditionalBarcodeFormats").InnerText != "")
                        {

                            xmlNodePluImages = activetNode.SelectSingleNode("AdditionalBarcodeFormats");

                            IYapNETAdditionalBarcodeFormatsItem key1 = null;
                            foreach (XmlNode item1 in xmlNodePluImages.SelectNodes("Item"))
                            {
                                // Each entry is added to the list before its fields are filled.
                                // Because the list holds the object, the values read afterwards
                                // still appear in the list.
                                key1 = new AdditionalBarcodeFormatsItem();
                                tempPlu.AdditionalBarcodeFormatsList.Add(key1);
                                key1.Type = item1.SelectSingleNode("Type").InnerText;
                                if (key1.Type == "Code128" || key1.Type == "EAN128")
                                {
                                    key1.Number = Convert.ToInt32(item1.SelectSingleNode("Number").InnerText);
                                }
                                else
                                {
                                    key1.BarcodeFormat = item1.SelectSingleNode("BarcodeFormat").InnerText;
                                    key1.BarcodeContent = item1.SelectSingleNode("BarcodeContent").InnerText;
                                    key1.EAN = item1.SelectSingleNode("EAN").InnerText;
                                }
                            }
                        }
                    }

                    //-- others
                    if (activetNode.SelectSingleNode("TemperatureMin") != null) { if (activetNode.SelectSingleNode("TemperatureMin").InnerText != "") { tempPlu.TemperatureMin = activetNode.SelectSingleNode("TemperatureMin").InnerText; } }
                    // Minimum and maximum temperatures are kept as strings. The numeric comparison
                    // happens only in the swap further down.
                    if (activetNode.SelectSingleNode("TemperatureMax") != null) { if (activetNode.SelectSingleNode("TemperatureMax").InnerText != "") { tempPlu.TemperatureMax = activetNode.SelectSingleNode("TemperatureMax").InnerText; } }
                    // TemperatureText is replaced only when the element has text. It needs Text
                    // and FontSize children.
                    if (activetNode.SelectSingleNode("TemperatureText") != null) 
                    { 
                        if (activetNode.SelectSingleNode("TemperatureText").InnerText != "") 
                        {

                            IYapDataTextAndFont item1 = new YapDataTextAndFont();
                            item1.Text = activetNode.SelectSingleNode("TemperatureText").SelectSingleNode("Text").InnerText;
                            item1.Font = activetNode.SelectSingleNode("TemperatureText").SelectSingleNode("FontSize").InnerText;
                            tempPlu.TemperatureText = item1;
                        } 
                    }

                    // The plural TemperatureTexts gives a separate list. When present and
                    // non-empty it replaces TemperaturesText with a new list that is filled in
                    // place.
                    if (activetNode.SelectSingleNode("TemperatureTexts") != null) 
                    { 
                        if (activetNode.SelectSingleNode("TemperatureTexts").InnerText != "") 
                        {
                            List<IYapDataTextAndFont> _List = new List<IYapDataTextAndFont>();
                            tempPlu.TemperaturesText = _List;
                            //-- items
                            YapDataTextAndFont _texts;                            
                            foreach (XmlNode item1 in activetNode.SelectSingleNode("TemperatureTexts").SelectNodes("Item"))
                            {
                                _texts = new YapDataTextAndFont();
                                _List.Add(_texts);
                                _texts.Text = item1.SelectSingleNode("Text").InnerText;
                                _texts.Font = item1.SelectSingleNode("FontSize").InnerText;
                            }                            
                        } 
                    }

                    //-- advertisement
                    if (activetNode.SelectSingleNode("Advertisement") != null) 
                    {
                        // The advertisement is keyed to this PLU. Its text number is the PLU
                        // number and its label number is Label1Format, so the element itself needs
                        // only Item lines.
                        if (activetNode.SelectSingleNode("Advertisement").InnerText != "")
                        {
                            IYapNETAdvertisement _item = null;
                            _item = new AdvertisementRecord();                            
                            _item.LabelNumber = tempPlu.Label1Format;
                            _item.TextNumber = tempPlu.Plu;//-- key 1

                            foreach (XmlNode item1 in activetNode.SelectSingleNode("Advertisement").SelectNodes("Item"))
                            {
                                IYapDataTextAndFont txt1 = new YapDataTextAndFont();
                                txt1.Text = item1.SelectSingleNode("Text").InnerText;
                                txt1.Font = item1.SelectSingleNode("FontSize").InnerText;
                                _item.TextLineList.Add(txt1);
                            }
                            tempPlu.Advertisement = _item;
                        }
                    }

                    //-- second name
                    if (activetNode.SelectSingleNode("SecondNames") != null) 
                    {
                        // The second-name record takes the PLU number as its own number, one
                        // record per PLU that has such lines.
                        if (activetNode.SelectSingleNode("SecondNames").InnerText != "")
                        {
                            IYapNETSecondName _item = null;
                            _item = new SecondNameRecord();                            
                            _item.SecondNameNumber = tempPlu.Plu;//-- key 1

                            foreach (XmlNode item1 in activetNode.SelectSingleNode("SecondNames").SelectNodes("Item"))
                            {
                                IYapDataTextAndFont txt1 = new YapDataTextAndFont();
                                txt1.Text = item1.SelectSingleNode("Text").InnerText;
                                txt1.Font = item1.SelectSingleNode("FontSize").InnerText;
                                _item.TextLineList.Add(txt1);
                            }
                            tempPlu.SecondName = _item;
                        }
                    }


                    // Temperatures are put in order when both are set and differ. For example, a
                    // minimum of "5" and a maximum of "2" are swapped to "2" and "5". Non-numeric
                    // text makes int.Parse throw, which fails the import with this PLU's text.
                    if (tempPlu.TemperatureMax != tempPlu.TemperatureMin)
                    {
                        if (tempPlu.TemperatureMin != "" && tempPlu.TemperatureMax != "")
                        {
                            if (int.Parse(tempPlu.TemperatureMax) < int.Parse(tempPlu.TemperatureMin))
                            {
                                key2 = tempPlu.TemperatureMin;
                                tempPlu.TemperatureMin = tempPlu.TemperatureMax;
                                tempPlu.TemperatureMax = key2;
                            }
                        }
                    }

                    //-- shop name 	
                    if (activetNode.SelectSingleNode("ShopNames") != null) 
                    {
                        // Shop names follow the same pattern as second names: one record numbered
                        // by the PLU, holding the Item lines in order.
                        if (activetNode.SelectSingleNode("ShopNames").InnerText != "")
                        {
                            IYapNETShopName _item = null;
                            _item = new ShopNameRecord();
                            _item.ShopNameNumber = tempPlu.Plu;//-- key 1

                            foreach (XmlNode item1 in activetNode.SelectSingleNode("ShopNames").SelectNodes("Item"))
                            {
                                IYapDataTextAndFont txt1 = new YapDataTextAndFont();
                                txt1.Text = item1.SelectSingleNode("Text").InnerText;
                                txt1.Font = item1.SelectSingleNode("FontSize").InnerText;
                                _item.TextLineList.Add(txt1);
                            }
                            tempPlu.ShopName = _item;
                        }
                    }

                    tempList.Add(tempPlu);

                }
                return tempList;
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy plu z XML: " + e.Message + Environment.NewLine + activetNode.InnerText, e);
            }
        }

        /// <summary>
        /// Turns Item children of a text section into lines of text and font. The font is read from
        /// FontSize, and lines that are exactly empty become a single space.
        /// </summary>
        private List<IYapDataTextAndFont> PrzygotujImportujNaPodstawieObiektu_PluTextLines(XmlNode xmlNodePluCommodityTexts)
        {
            // A section with no Item children gives an empty list. A null section node throws when
            // SelectNodes is called on it.
            List<IYapDataTextAndFont> tempList = new List<IYapDataTextAndFont>();
            var oo = xmlNodePluCommodityTexts;
            YapDataInterface.DataObjects.IYapDataTextAndFont tempPLuText;
            foreach (XmlNode dd in oo.SelectNodes("Item"))
            {
                tempPLuText = new YapDataInterface.DataObjects.YapDataTextAndFont();
                tempPLuText.Text = dd.SelectSingleNode("Text").InnerText;
                tempPLuText.Font = dd.SelectSingleNode("FontSize").InnerText;
                tempList.Add(tempPLuText);
            }

            //-- specjalna zasada dotyczy wszelkich znaków - w programie DigiApp blokowane wpisywanie pustej etyety
            //-- wprowadza spację jako symbol blankline
            if (tempList.Count > 0)
            {
                // The loop changes only lines whose Text is exactly empty and keeps every line in
                // its original position.
                for (int i = 0; i < tempList.Count; i = i + 1)
                {
                    tempPLuText = tempList[i];
                    if (tempPLuText.Text == "")
                    {
                        tempPLuText.Text = " ";
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// Writes one line per error to a fixed-name log file in the folder of the entry assembly,
        /// replacing any earlier log.
        /// </summary>
        private void ZapiszLogDoPliku(List<IYapLogStatus> items)
        {
            //-- plik docelowy
            string iscurrentlocation = System.Reflection.Assembly.GetEntryAssembly().Location;
            // UriBuilder and UnescapeDataString turn the location into a plain path, so escaped
            // characters such as %20 come back as spaces before the directory name is taken.
            var uri = new UriBuilder(iscurrentlocation);

            string sPath = "";
            sPath += System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            sPath += System.IO.Path.DirectorySeparatorChar + "Synenia.Driver.YapNetDriverApp.Transfer.log";

            // The old log is deleted first. Opening the writer with append set to false would also
            // replace it.
            if (System.IO.File.Exists(sPath)) { System.IO.File.Delete(sPath); }

            // The file is encoded with code page 1250 (Windows Central European). If the runtime
            // cannot supply that encoding, the method throws and the caller logs the failure.
            System.IO.StreamWriter file = new System.IO.StreamWriter(sPath, false, System.Text.Encoding.GetEncoding(1250));

            string result = "";
            foreach (var item in items)
            {
                result = "";
                // Each line is a fixed prefix, a tab, then the device ID and error description
                // inside angle brackets, separated by " : ".
                result += "Błąd transmisji nr FE" + "\t" + "<" + item.UrzadzenieID + " : " + item.BladOpis + ">";
                file.WriteLine(result);
            }

            //--zamknięcie pliku
            file.Close();
        }

        /// <summary>
        /// Logs the outcome of a transfer. It writes either one warning plus one error entry per
        /// failure, or a single success entry, then writes the log file, then a closing entry.
        /// </summary>
        public void RaportGeneruj(List<IYapLogStatus> listItem)
        {
            // An empty list means success. A null list throws at Count before anything is logged.
            if (listItem.Count != 0)
            {
                _logApp.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");
                foreach (IYapLogStatus itemError in listItem) { this._logApp.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, itemError.PlikNazwa, itemError.UrzadzenieID, itemError.UrzadzenieNazwa, itemError.BladOpis); }
            }
            else { this._logApp.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów."); }

            _logApp.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Logowanie do pliku.");
            // A failure while writing the file becomes an error log entry instead of an exception,
            // so the closing entry is still written.
            try { this.ZapiszLogDoPliku(listItem); }
            catch (Exception e)
            {
                _logApp.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Błąd generowania pliku LOG: " + e.Message + ".");
            }

            //--sprzątanie             
            this._logApp.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Operacja zakończona.");
        }
        #endregion
        #endregion

        #region "Methods tools"
        /// <summary>
        /// Generowanie obiektu - wejście przelicznik identyfikatora typu obiektu na podstawowy
        /// Jeżeli nie znaleziony obiekt to wyjątek
        /// </summary>
        /// <param name="identyfikator"></param>        
        /// <returns></returns>
        public object GenerujObiekt(object identyfikator)
        {
            // Factory for data-object instances. The identifier must be a value of one of two
            // enums, and the switch picks the concrete class.
            object result = null;
            // Only these two enum types are recognised. Any other identifier, including null,
            // skips both branches and the method returns null without throwing.
            if (identyfikator is Synenia.Driver.YapDataInterface.YapDataInterfaceObjectTypes)
            {
                switch ((Synenia.Driver.YapDataInterface.YapDataInterfaceObjectTypes)identyfikator)
                {
                    case Synenia.Driver.YapDataInterface.YapDataInterfaceObjectTypes.TextAndFont:
                        result = new YapDataTextAndFont();
                        break;
                    case Synenia.Driver.YapDataInterface.YapDataInterfaceObjectTypes.TextAndFontLable:
                        result = new TextLabel();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + identyfikator.ToString());
                }
            }
            else if (identyfikator is YapDataInterface.DataObjects.YapNET.YapNETObjectTypes)
            {
                // An enum value without a case, such as a report item type not listed, throws
                // instead of returning null.
                switch ((YapDataInterface.DataObjects.YapNET.YapNETObjectTypes)identyfikator)
                {
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.Device:
                        result = new NetworkDevice();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.CuttingHallsItem:
                        result = new CuttingHallsItem2();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.File:
                        result = new YapNetFile();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.ImageItem:
                        result = new YapNETImageItem();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.Label:
                        result = new LabelDefinition();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.LabelItem:
                        result = new Labels.YapNETLabelItem();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.PLU:
                        result = new PluRecord();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.PresetKey:
                        result = new PresetKey2();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.RTReceiptBufferFile:
                        result = new Raporty.YapNETRTReceiptBufferFile();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.RTReceiptBufferFileItem:
                        result = new Raporty.Items.YapNETRTReceiptBufferFileItem();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.TraceabiltyItem:
                        result = new TraceabilityItem();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.PLUTexts:
                        result = new TextCollection();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.AICode:
                        result = new AiCodeRecord();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.AICodeItem:
                        result = new AiCodeItem();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.Barcode:
                        result = new BarcodeRecord();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.BarcodeItem:
                        result = new BarcodeItem2();
                        break;
                    case YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.AdditionalBarcodeFormats:
                        result = new AdditionalBarcodeFormatsItem();
                        break;                    
                    default:
                        throw new Exception("Nieznany typ obiektu: " + identyfikator.ToString());
                }
            }
            // result is null only when the identifier matched neither enum type. Every listed case
            // sets it.
            return result;
        }

        /// <summary>
        /// Pings each device in the current set ten times and logs it as ONLINE or OFFLINE from the
        /// share of successful replies. It reads _file directly, so a set must be loaded or
        /// assigned first.
        /// </summary>
        public void DeviceOnLineCheck()
        {
            Synenia.YapTools.YapToolsController to = new Synenia.YapTools.YapToolsController();
            IYapNetKontroler net = to.NetKontroler();

            bool odpowiedz;
            // Ten attempts per device. The counter is reset for each device, so results do not
            // carry over from one device to the next.
            int check = 10;
            int checkok = 0;
            foreach (IYapNETDevice item in (this._file.DeviceList))
            {
                checkok = 0;
                for (int i = 0; i < check; i++)
                {
                    // Pings run one after another. A device that does not answer adds the full
                    // wait time of every attempt to the total run time.
                    odpowiedz = net.Ping(item.IP);
                    if (odpowiedz) { checkok = checkok + 1; }
                }
                string szczegoly="";
                szczegoly+="Sprawdzenie status online: ";
                // The success rate is a percentage, and 70 or more counts as online. For example,
                // 7 replies out of 10 give 70 and ONLINE, while 6 give 60 and OFFLINE.
                Double Ratio = ((Double)checkok / (Double)check) * 100;
                if (Ratio >= 70) {
                   szczegoly+="ONLINE"; 
                } else { 
                    szczegoly+="OFFLINE"; 
                }
                
                // One entry per device, carrying its IP and name. Nothing is returned to the
                // caller, so the log is the only place the result appears.
                this._logApp.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", item.IP, item.Name, szczegoly);
            }
        }
        #endregion
       
    }
}
