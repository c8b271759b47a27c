using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;
using Synenia.Driver.YapDataInterface.Enums;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDeviceDriver;

using TextListExport;
using ImageListDriver;

namespace PluFileDriver
{
    internal partial class PluFileHandler : PluDrivers.PluDriverBase
    {
        private IYapLanvovo_Group _ListGroup = null;
        private IYapLanvovo_Group _GroupDelete = null;

        private YapDataFileTypes _FileType;

        private List<string> _DeviceError;

        private string _DeviceFileTmpPath = string.Empty;

        private YapLogController eventDriverLog = null;
        private YapLogController eventDataSizeLog = null;

        private YapArgs _DriverArgs;

        private IYapDataInterfaceController yap_DataInterfaceController;

        private TextListProcessor _TextList = null;
        private ImageListController _ImageList = null;

        public PluFileHandler(YapLogController eventDriverLog, string fileDriver, YapDataFileTypes yapDataFileTypes, List<string> _DeviceError,
            YapArgs dk)
        {
            this._ListGroup = null;
            this._GroupDelete = null;
            this.eventDataSizeLog = null;
            this.yap_DataInterfaceController = null;
            this.eventDriverLog = eventDriverLog;
            this._DeviceFileTmpPath = fileDriver;
            this._FileType = yapDataFileTypes;
            this._DeviceError = _DeviceError;
            this._DriverArgs = dk;
            this._TextList = new TextListProcessor(this.eventDriverLog, this._DeviceFileTmpPath, this._FileType, this._DeviceError, this._DriverArgs);
            this._ImageList = new ImageListController(this.eventDriverLog, this._DeviceFileTmpPath, this._FileType, this._DeviceError, this._DriverArgs);
        }

        public void Read(System.Collections.Hashtable table, IYapDataObjectFile file)
        {
            Hashtable htbl = table;
            IYapDataObjectFile _dataIn = file;

            switch (_FileType)
            {
                case YapDataFileTypes.YapNET:
                    this.ReadAllPluYapNET(htbl, _dataIn);
                    break;

                case YapDataFileTypes.SM_ETH:
                    this.ReadAllPluSM_Eth(htbl, _dataIn);
                    break;

                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    this.ReadAllPluLanvovo(htbl, _dataIn);
                    break;

                default:
                    throw new Exception("Nieznany typ obiektu: " + _FileType.ToString() + ".");
            }

            this.eventDriverLog.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._DeviceFileTmpPath, "", "", "Lista PLU odczytana.");
        }

        public int Write(List<YapDigiAbstractFile> listPlu, IYapDataObjectFile devFile, IYapDeviceTmp deviceTmp)
        {
            int recordSize = 0;

            List<YapDigiAbstractFile> _List = listPlu;
            IYapDataObjectFile _YapFile = devFile;
            IYapDeviceTmp DeviceTmp = deviceTmp;
            List<string> _Group = new List<string>();

            if (DeviceTmp != null)
            {
                _Group = DeviceTmp.GroupList;
            }

            this.eventDriverLog.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._DeviceFileTmpPath, "", "", "Generowanie listy PLU.");

            switch (_FileType)
            {
                case YapDataFileTypes.YapNET: this.WriteYapNET(_List, _YapFile, _Group, DeviceTmp); break;
                case YapDataFileTypes.SM_ETH: this.WriteSmEth(_List, _YapFile, _Group, DeviceTmp); break;
                case YapDataFileTypes.PelroRo_V1: this.WritePelroRo(_List, _YapFile, _Group, DeviceTmp); break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1: recordSize = this.WriteLanvovoSM_TCP(_List, _YapFile, _Group, DeviceTmp); break;
                case YapDataFileTypes.Brarito_DigiScales_V2: recordSize = this.WriteLanvovoSM_ETH(_List, _YapFile, _Group, DeviceTmp); break;
            }

            this.eventDriverLog.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._DeviceFileTmpPath, "", "",
                "Odczytano " + _List.Count + " pozycji.");

            this.eventDriverLog.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._DeviceFileTmpPath, "", "", "Lista PLU wygenerowana.");

            if (this._DriverArgs.IloscDanychDoWyslaniaLogowac)
            {
                // The size log is created on first use and written next to the driver log.
                if (this.eventDataSizeLog == null)
                {
                    this.eventDataSizeLog = new YapLogController(Path.GetDirectoryName(this.eventDriverLog.LogPlikSciezkaOdczytaj) + "\\YapDataLoggingSize_");
                }

                // DeviceTmp must not be null when size logging is on.
                this.eventDataSizeLog.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", DeviceTmp.Address, DeviceTmp.Name,
                    "Ilość danych do wysłania: \t" + recordSize.ToString() + "\t bajtów.");
            }

            return recordSize;
        }

        private void AktualizujObiektDlaToolApp(List<YapDigiAbstractFile> _List, IYapDataObjectFile _dataOut, string p_sClient)
        {
            IYapLanvovo_File _dataOut2 = (IYapLanvovo_File)_dataOut;
            _ListGroup = null;

            // The group with ID "-1" is kept as the fallback when no group matches the client. If
            // there is no such group either, _ListGroup stays null.
            foreach (IYapLanvovo_Group _G in _dataOut2.GroupsList)
            {
                if (_G.ID == "-1")
                    _GroupDelete = _G;

                // Both IDs are compared as integers, so "007" matches "7". An ID that is not
                // numeric throws.
                if (Convert.ToInt32(p_sClient) == Convert.ToInt32(_G.ID))
                {
                    _ListGroup = _G;
                    break;
                }
            }

            if (_ListGroup == null)
                _ListGroup = _GroupDelete;
        }

        private void ReadAllPluYapNET(Hashtable table, IYapDataObjectFile file)
        {
            Hashtable htbl = table;
            IYapDataObjectFile _dataIn = file;

            Hashtable htblTexts = _TextList.ReadAll(htbl);
            Hashtable htblImages = _ImageList.ReadAll(htbl);

            IYapNETPlu _Plu;
            YapDigiPLUFile _Zap = null;
            List<IYapNETPlu> _ListDataOut = new List<IYapNETPlu>();
            IList<YapDigiAbstractFile> _ListDataIn = new List<YapDigiAbstractFile>();

            if (htbl.ContainsKey(YapDataTypes.PLU))
            {
                _ListDataIn = (List<YapDigiAbstractFile>)htbl[YapDataTypes.PLU];
            }

            InitDataInterfaceController();

            // If the table has no PLU entry, _ListDataIn stays empty and no PLU is read.
            foreach (YapDigiAbstractFile _PluD in _ListDataIn)
            {
                _Zap = (YapDigiPLUFile)_PluD;
                _Plu = (IYapNETPlu)yap_DataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.PLU);
                _ListDataOut.Add(_Plu);

                _Plu.BarcodeFormat = _Zap.BarcodeFormat.ToString();
                _Plu.BarcodeRightSideContent = (YapBarcodeRightSideContentType)Enum.Parse(typeof(YapBarcodeRightSideContentType), _Zap.BarcodeRightSide.ToString());

                IYapDataTextAndFont _Tekst = null;
                IYapNETImageItem _Obrazek;
                IYapNETAdditionalBarcodeFormatsItem _KodDodatkowy;

                foreach (YapDigiDeviceString _Nazwa in _Zap.CommodityTexts)
                {
                    _Tekst = new YapDataTextAndFont();
                    _Tekst.Font = _Nazwa.FontSize.ToString();
                    _Tekst.Text = _Nazwa.Text;
                    _Plu.CommodityTexts.Add(_Tekst);
                }

                _Plu.EAN = _Zap.EANData;
                _Plu.FreeCode = _Zap.FreeCode;
                _Plu.Group = _Zap.MainGroupCode;
                _Plu.HtmlFileNamePCScale = _Zap.HTMLFileNamePCScale;

                _Obrazek = null;
                // Only images that exist in the device image table are linked. Missing numbers
                // leave the slot empty.
                for (int i = 0; i < 10; i++)
                {
                    int iNumerObrazka = _Zap.Images[i];
                    if (htblImages.ContainsKey(iNumerObrazka))
                    {
                        _Obrazek = (IYapNETImageItem)htblImages[iNumerObrazka];
                        _Plu.Image[i] = _Obrazek;
                    }
                }

                _Plu.ImagePCScale = _Zap.ImageNumberPCScale != 0 ? _Zap.ImageNumberPCScale.ToString() : "";
                if (_Zap.ImageNumberPCScale != 0)
                {
                    if (htblImages.ContainsKey(_Zap.ImageNumberPCScale))
                    {
                        _Obrazek = (IYapNETImageItem)htblImages[_Zap.ImageNumberPCScale];
                        _Plu.ImagePCScaleBitmap = _Obrazek.Obraz;
                    }
                    else
                    {
                        string msg = "";
                        msg = msg + "Na urządzeniu brak obrazka: " + _Zap.ImageNumberPCScale.ToString() + " dla PLU: " + _Zap.PLUNumber.ToString();
                        this.eventDriverLog.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", msg);
                        // When the PC-scale image is missing on the device, a warning is logged
                        // and the image reference is cleared.
                        _Plu.ImagePCScale = "";
                    }
                }

                foreach (YapDigiDeviceString _Skladnik in _Zap.Ingredients)
                {
                    _Tekst = new YapDataTextAndFont();
                    _Tekst.Font = _Skladnik.FontSize.ToString();
                    _Tekst.Text = _Skladnik.Text;
                    _Plu.Ingredients.Add(_Tekst);
                }

                _Plu.IsWeighted = _Zap.IsWeighted;

                // Default label formats are left unset so that they map to the empty value.
                if (_Zap.Label1Format != default(YapLabelTypes))
                {
                    _Plu.Label1Format = _Zap.Label1Format.ToString();
                }

                if (_Zap.Label2Format != default(YapLabelTypes))
                {
                    _Plu.Label2Format = _Zap.Label2Format.ToString();
                }

                if (_Zap.LabelSubTotalFormat != default(YapLabelTypes))
                {
                    _Plu.LabelSubTotalFormat = _Zap.LabelSubTotalFormat.ToString();
                }

                if (_Zap.LabelGrantTotalFormat != default(YapLabelTypes))
                {
                    _Plu.LabelGrandTotalFormat = _Zap.LabelGrantTotalFormat.ToString();
                }

                if (_Zap.Labeler != YapDPSLabelerTypes.MainLabeler)
                {
                    _Plu.Labeler = _Zap.Labeler.ToString();
                }

                if (_Zap.Nutritions != null)
                {
                    YapDigiNutritionFile _Odzywcze = _Zap.Nutritions;
                    foreach (YapDigiNutritionField _Pole in _Odzywcze.Fields)
                    {
                        IYapNETNutritionItem _NTItem = new YapNETNutritionItem();
                        _NTItem.CustomName = _Pole.CustomFieldName;
                        _NTItem.Key = _Pole.FieldName;
                        _NTItem.Quantity = _Pole.NumericValue;
                        _NTItem.QuantityUnit = _Pole.NumericValueUnitSymbol;
                        _NTItem.Percentage = _Pole.PercentageValue;
                        _Plu.NutritionList.Add(_NTItem);
                    }
                }

                _Plu.PackedDate = _Zap.PackedDate;
                _Plu.PackedTime = _Zap.PackedTime;
                _Plu.Plu = _Zap.PLUNumber;
                _Plu.Price = _Zap.UnitPrice;
                _Plu.ProductionPlaceNumber = _Zap.ProductionPlaceNumber;
                _Plu.Quantity = _Zap.Quantity;
                _Plu.QuantitySymbol = _Zap.QuantitySymbolType.ToString();
                _Plu.Tare = _Zap.PLUTare;
                _Plu.TraceabilityNumber = _Zap.TraceabilityNumber;
                _Plu.UsedByDate = _Zap.UsedByDate;
                _Plu.VideoFileNamePCScale = _Zap.VideoFileNamePCScale;
                _Plu.WeightMax = _Zap.MaxWeight;
                _Plu.WeightMin = _Zap.MinWeight;

                if (_Zap.LinkedTexts.Count > 0)
                {
                    _Plu.PluTextStartIndex = _Zap.LinkedTexts[0];
                }

                _KodDodatkowy = null;
                foreach (YapDigiAdditionalBarcodeFormat _Format in _Zap.AdditionalBarcodeFormats)
                {
                    _KodDodatkowy = (IYapNETAdditionalBarcodeFormatsItem)yap_DataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.AdditionalBarcodeFormats);
                    _KodDodatkowy.Type = _Format.BarcodeType.ToString();
                    _KodDodatkowy.BarcodeContent = _Format.EAN13RightSide.ToString();
                    _KodDodatkowy.BarcodeFormat = _Format.EAN13Type.ToString();
                    _KodDodatkowy.EAN = _Format.EAN13Data;
                    _KodDodatkowy.Number = _Format.BarcodeNumber;
                    _Plu.AdditionalBarcodeFormatsList.Add(_KodDodatkowy);
                }

                if (_Zap.StorageTemperatureFirstLimit.ToString() != "")
                {
                    _Plu.TemperatureMin = _Zap.StorageTemperatureFirstLimit.ToString();
                }

                if (_Zap.StorageTemperatureSecondLimit.ToString() != "")
                {
                    _Plu.TemperatureMax = _Zap.StorageTemperatureSecondLimit.ToString();
                }

                if (_Zap.StorageTemperatureTexts.Count > 0)
                {
                    _Plu.TemperatureText.Font = _Zap.StorageTemperatureTexts[0].FontSize.ToString();
                    _Plu.TemperatureText.Text = _Zap.StorageTemperatureTexts[0].Text;
                }
                else
                {
                    _Plu.TemperatureText.Font = "";
                    _Plu.TemperatureText.Text = "";
                }
            }

            if (_dataIn is IYapNET_File)
            {
                IYapNET_File _NetFile = (IYapNET_File)_dataIn;
                _NetFile.PluList = _ListDataOut;
            }
        }

        private void InitDataInterfaceController()
        {
            if (this.yap_DataInterfaceController == null)
            {
                this.yap_DataInterfaceController = new YapDataInterfaceController(this._DriverArgs);
            }
        }

        private Hashtable ReadListPlu(IYapDeviceTmp DeviceTmp)
        {
            Hashtable htPLU = new Hashtable();
            XmlDocument xmlDoc = null;

            string sConfigPath = "";
            sConfigPath = sConfigPath + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SyneniaPlus\\YapNetDriver\\Konfiguracja";

            string sPath = "";
            sPath = sConfigPath + "\\PlayListPluTmp\\";
            // The play-list file is kept per device, under a folder named by DeviceID inside the
            // common application data folder.
            sPath = sPath + "\\" + DeviceTmp.DeviceID.ToString();
            sPath += "\\PLU";

            string sFileName = "PluPlayList.tmp";

            // Any failure while reading or parsing the file ends in an empty or partly filled
            // table, and no error is reported to the caller.
            try
            {
                if (File.Exists(sPath + "\\" + sFileName))
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(sPath + "\\" + sFileName);

                    XmlNode fileNode = xmlDoc.SelectSingleNode("File");

                    string sVideoFile = "";
                    string sHtmlFile = "";
                    string sPlu = "";
                    string sBarCode = "";
                    string sPrefix = "";

                    foreach (XmlNode itemNode in fileNode.SelectNodes("Item"))
                    {
                        sVideoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                        sHtmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;

                        IYapLanvovo_PlayListPLUItem _ListItem = null;

                        foreach (XmlNode barCodeNode in itemNode.SelectNodes("BarcodeList/Item"))
                        {
                            _ListItem = new YapLanvovo_PlayListPLUItem();
                            _ListItem.HtmlFile = sHtmlFile;
                            _ListItem.VideoFile = sVideoFile;

                            // Prefixing twelve zeros lets the fixed offsets below work even for
                            // short scanned codes. For a 13-digit code the prefix is at 12-13, so
                            // code digits one and two.
                            sBarCode = "000000000000" + barCodeNode.InnerText;
                            // The prefix is taken at offsets 12-13 and the four-digit PLU by
                            // default at 15-18. A code that is too short throws, and the empty
                            // catch below then drops the whole list.
                            sPrefix = sBarCode.Substring(12, 2);
                            sPlu = sBarCode.Substring(15, 4);

                            // With prefix "22" the four PLU digits start one position earlier than
                            // the default, at offset 14.
                            if (sPrefix == "22")
                            {
                                sPlu = sBarCode.Substring(14, 4);
                            }

                            // With prefix "20" the four PLU digits start one position later than
                            // the default, at offset 16.
                            if (sPrefix == "20")
                            {
                                sPlu = sBarCode.Substring(16, 4);
                            }

                            _ListItem.PluList.Add(sPlu);
                            // Hashtable.Add throws on a duplicate PLU. Because the catch is empty,
                            // every item read so far is returned and every later item is dropped.
                            htPLU.Add(sPlu, _ListItem);
                        }
                    }
                }
            }
            catch
            {
            }

            return htPLU;
        }

        private int WriteLanvovoSM_TCP(List<YapDigiAbstractFile> _ListDataOut, IYapDataObjectFile _YapFile, List<string> _Group, IYapDeviceTmp DeviceTmp)
        {
            int recordSize = 0;
            IYapLanvovo_DigiScales_Plu _Plu = null;

            try
            {
                YapDigiPLUFile _Plik;
                foreach (IYapLanvovo_DigiScales_Plu _PluT in ((IYapLanvovo_File)_YapFile).DigiScalesPluList)
                {
                    _Plu = _PluT;

                    // "00000000" in the first group slot means no filter: every PLU is sent.
                    // _Group must have at least one entry, otherwise indexing throws.
                    if (_Group[0] != "00000000")
                    {
                        if (_Group.IndexOf(_Plu.Grupa) == -1)
                            continue;
                    }

                    // This sets _ListGroup, which the label, barcode and font lookups below rely
                    // on. It must run before them for each PLU.
                    AktualizujObiektDlaToolApp(_ListDataOut, _YapFile, _Plu.Grupa);

                    _Plik = new YapDigiPLUFile();
                    _Plik.PLUNumber = Convert.ToInt32(_Plu.PluCode);
                    _Plik.IsWeighted = _Plu.CzyWazony;
                    _Plik.FlagForDeleting = _Plu.CzyKasowac;
                    // The source price is held in hundredths, so 1234 becomes 12.34.
                    _Plik.UnitPrice = ((Double)_Plu.Cena / 100);
                    if (_Plu.CzyWazony)
                    {
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;
                        _Plik.IsWeighted = true;
                    }
                    else
                    {
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;
                        _Plik.IsWeighted = false;
                    }
                    _Plik.EANData = _Plu.Ean;
                    _Plik.SellByDate = _Plu.OkresPrzydatnosci;
                    _Plik.PackedDate = 0;

                    if (_ListGroup.Etykieta1 != "")
                    {
                        _Plik.Label1Format =
                                   (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _ListGroup.Etykieta1);
                    }

                    if (DeviceTmp.Label2Enable)
                    {
                        if (_Plu.Ingredients.Count != 0)
                        {
                            if (_ListGroup.Etykieta2 != "")
                            {
                                // The second label is used only when the ingredients fill at least
                                // Label1IngredientsLineMax lines, so they overflow the first
                                // label.
                                if (DeviceTmp.Label1IngredientsLineMax <= _Plu.Ingredients.Count)
                                {
                                    _Plik.Label2Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _ListGroup.Etykieta2);
                                }
                            }
                        }
                    }

                    // *Prefix* = pierwsze 2 cyfry EAN
                    String pParentKey = _Plik.EANData.Substring(0, 2);

                    Int32 pI = 0;
                    pI = Convert.ToInt16(_ListGroup.BarCodeMain);

                    if (_ListGroup.BarCodeAdditional != "")
                    {
                        if (_Plik.IsWeighted)
                        {
                            pI = Convert.ToInt16(_ListGroup.BarCodeMain);
                        }
                        else
                        {
                            pI = Convert.ToInt16(_ListGroup.BarCodeAdditional);
                        }
                    }

                    // +1 odpowiedniki typu kodu
                    pI = pI + 1;

                    // A main code of 12 or 19 forces format 1, whichever of the main or additional
                    // code was chosen above.
                    if (Convert.ToInt16(_ListGroup.BarCodeMain) == 12 || Convert.ToInt16(_ListGroup.BarCodeMain) == 19)
                        pI = 1;

                    // Values above 12 and then above 20 are each stepped down by one, so the enum
                    // has no slots for raw 12 and 19. For example, raw 20 gives 21, then 20, then
                    // 19.
                    if (pI > 12)
                        pI--;
                    if (pI > 20)
                        pI--;

                    _Plik.BarcodeFormat = (YapBarcodeFormatTypes)pI;

                    // A barcode option whose prefix matches the first two EAN digits overrides the
                    // group default. If several options match, the last one wins.
                    foreach (IYapLanvovo_BarCodeOptionItem _Opcja in _ListGroup.BarCodeOptionList)
                    {
                        if (_Opcja.Prefix == pParentKey)
                        {
                            pI = Convert.ToInt16(_Opcja.BarCodeMain);

                            if (_Opcja.BarCodeAdditional != "")
                            {
                                if (_Plik.IsWeighted)
                                {
                                    pI = Convert.ToInt16(_Opcja.BarCodeMain);
                                }
                                else
                                {
                                    pI = Convert.ToInt16(_Opcja.BarCodeAdditional);
                                }
                            }

                            // +1 odpowiedniki typu kodu
                            pI = pI + 1;

                            // This check uses the group's main code, not the option's, so a group
                            // main code of 12 or 19 still forces format 1 here.
                            if (Convert.ToInt16(_ListGroup.BarCodeMain) == 12 || Convert.ToInt16(_ListGroup.BarCodeMain) == 19)
                                pI = 1;

                            if (pI > 12)
                                pI--;
                            if (pI > 20)
                                pI--;

                            _Plik.BarcodeFormat = (YapBarcodeFormatTypes)pI;
                        }
                    }

                    if (_Plu.CzyWazony)
                    {
                        _Plik.QuantitySymbolType = YapQuantitySymbolTypes.KG;
                    }
                    else
                    {
                        _Plik.QuantitySymbolType = YapQuantitySymbolTypes.PCS;
                    }
                    _Plik.BeefLabeling = false;
                    if (DeviceTmp.Model == "DPS5600" || DeviceTmp.Model == "DPS5600LL" || DeviceTmp.Model == "DPS" || DeviceTmp.Model == "DPS3600")
                    {
                        _Plik.BeefLabeling = _Plu.Pochodzenie;
                    }

                    YapDigiDeviceString _Jeden;

                    _Jeden = new YapDigiDeviceString();
                    _Jeden.Text = _Plu.Name;
                    _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _ListGroup.NazwaFont);
                    _Plik.CommodityTexts.Add(_Jeden);


                    foreach (string _Skladnik in _Plu.Ingredients)
                    {
                        _Jeden = new YapDigiDeviceString();
                        _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _ListGroup.SkladnikiFont);
                        _Jeden.Text = _Skladnik;
                        _Plik.Ingredients.Add(_Jeden);
                    }

                    foreach (string _Skladnik in _Plu.InformacjeDodatkowe)
                    {
                        _Jeden = new YapDigiDeviceString();
                        _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _ListGroup.InformacjeDodatkoweFont);
                        _Jeden.Text = _Skladnik;

                        // A line made of a single space is a blank line. It is dropped only when
                        // the device asks for blank lines to be deleted.
                        if (_Jeden.Text != " ")
                            _Plik.SpecialMessages.Add(_Jeden);
                        else
                        {
                            if (!DeviceTmp.DeleteBlankLine)
                                _Plik.SpecialMessages.Add(_Jeden);
                        }
                    }

                    // Image slot 0 is always set to 1 for this format.
                    _Plik.Images[0] = 1;
                    _Plik.MainGroupCode = 999;
                    _ListDataOut.Add(_Plik);
                    // RecordSize adds up only the PLUs that pass the group filter. Write logs this
                    // total as the amount of data to send.
                    recordSize += _Plu.RecordSize;
                }

            }
            catch (Exception ex)
            {
                _DeviceError.Add("Błąd generowania listy plu " + _FileType.ToString() + ". " + ex.Message + " PLU: " + _Plu.PluCode);
            }

            return recordSize;
        }


        private int WriteLanvovoSM_ETH(List<YapDigiAbstractFile> _ListDataOut, IYapDataObjectFile _YapFile, List<string> _Group, IYapDeviceTmp DeviceTmp)
        {
            int recordSize = 0;
            // The play list read from disk is not used in this method. Play-list entries come from
            // PlayListForPlu for this device.
            Hashtable htPLU = ReadListPlu(DeviceTmp);
            IYapLanvovo_InScales _Plu = null;

            try
            {
                YapDigiPLUFile _Plik;
                Hashtable htblPlayList = null;

                if (((IYapLanvovo_File)_YapFile).PlayListForPlu.ContainsKey(DeviceTmp.DeviceID))
                {
                    htblPlayList = (Hashtable)((IYapLanvovo_File)_YapFile).PlayListForPlu[DeviceTmp.DeviceID];
                }

                foreach (IYapLanvovo_InScales _PluT in ((IYapLanvovo_File)_YapFile).InScalesPluList)
                {
                    _Plu = _PluT;

                    // In this format "0" also means no group filter, alongside "00000000".
                    if (_Group[0] != "00000000" && _Group[0] != "0")
                    {
                        if (_Group.IndexOf(_Plu.ItemGroup) == -1)
                            continue;
                    }

                    AktualizujObiektDlaToolApp(_ListDataOut, _YapFile, _Plu.ItemGroup);

                    _Plik = new YapDigiPLUFile();
                    _Plik.PLUNumber = Convert.ToInt32(_Plu.ItemCode);

                    // A StdUnitMeasure of "1" marks a weighed item. Any other value means the item
                    // is sold by count.
                    if (_Plu.StdUnitMeasure != "1")
                    {
                        _Plik.IsWeighted = false;
                    }
                    else
                    {
                        _Plik.IsWeighted = true;
                    }

                    // UpdateType "0" or "1" keeps the item. Every other value, empty included,
                    // flags it for deletion.
                    if ((_Plu.UpdateType == "0" || _Plu.UpdateType == "1"))
                    {
                        _Plik.FlagForDeleting = false;
                    }
                    else
                    {
                        _Plik.FlagForDeleting = true;
                    }

                    _Plik.UnitPrice = (Convert.ToDouble(_Plu.UnitPrice) / 100);

                    if (!_Plik.IsWeighted)
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;
                    else
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;

                    // Only one "0" is appended, so a 12-digit code becomes 13 digits but a shorter
                    // code stays short.
                    if (_Plu.EanCode.Length < 13)
                        _Plu.EanCode = _Plu.EanCode + "0";

                    _Plik.EANData = _Plu.EanCode;

                    _Plik.UsedByDate = (Int32)Convert.ToInt16(_Plu.NumberDays);
                    _Plik.PackedDate = 0;

                    int iLabelIndex = 0;
                    // The source label type is offset by 16 to reach the device label enum. For
                    // example, TypeLabel 2 gives label 18.
                    iLabelIndex = Convert.ToInt32(_Plu.TypeLabel) + 16;

                    _Plik.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), iLabelIndex.ToString());

                    if (DeviceTmp.Label2Enable)
                    {
                        if (_Plu.Skladniki.Count != 0)
                        {
                            if (_ListGroup.Etykieta2 != "")
                            {
                                if (DeviceTmp.Label1IngredientsLineMax <= _Plu.Skladniki.Count)
                                {
                                    _Plik.Label2Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _ListGroup.Etykieta2);
                                }
                            }
                        }
                    }

                    // *Prefix* = pierwsze 2 cyfry EAN
                    String pParentKey = _Plik.EANData.Substring(0, 2);

                    Int32 pI = 0;
                    pI = Convert.ToInt16(_ListGroup.BarCodeMain);

                    if (_ListGroup.BarCodeAdditional != "")
                    {
                        if (_Plik.IsWeighted)
                        {
                            pI = Convert.ToInt16(_ListGroup.BarCodeMain);
                        }
                        else
                        {
                            pI = Convert.ToInt16(_ListGroup.BarCodeAdditional);
                        }
                    }

                    // +1 odpowiedniki typu kodu
                    pI = pI + 1;

                    if (Convert.ToInt16(_ListGroup.BarCodeMain) == 12 || Convert.ToInt16(_ListGroup.BarCodeMain) == 19)
                        pI = 1;

                    if (pI > 12)
                        pI--;
                    if (pI > 20)
                        pI--;

                    _Plik.BarcodeFormat = (YapBarcodeFormatTypes)pI;

                    foreach (IYapLanvovo_BarCodeOptionItem _Opcja in _ListGroup.BarCodeOptionList)
                    {
                        if (_Opcja.Prefix == pParentKey)
                        {
                            pI = Convert.ToInt16(_Opcja.BarCodeMain);

                            if (_Opcja.BarCodeAdditional != "")
                            {
                                if (_Plik.IsWeighted)
                                {
                                    pI = Convert.ToInt16(_Opcja.BarCodeMain);
                                }
                                else
                                {
                                    pI = Convert.ToInt16(_Opcja.BarCodeAdditional);
                                }
                            }

                            // +1 odpowiedniki typu kodu
                            pI = pI + 1;

                            if (Convert.ToInt16(_ListGroup.BarCodeMain) == 12 || Convert.ToInt16(_ListGroup.BarCodeMain) == 19)
                                pI = 1;

                            if (pI > 12)
                                pI--;
                            if (pI > 20)
                                pI--;

                            _Plik.BarcodeFormat = (YapBarcodeFormatTypes)pI;
                        }
                    }

                    if (_Plik.IsWeighted)
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;
                    else
                        _Plik.BarcodeRightSide = YapBarcodeRightSideTypes.Price;

                    // For these models a weighed EAN-13 item keeps only the first six EAN digits.
                    if ((DeviceTmp.Model == "DPS5600LL" || DeviceTmp.Model == "DPS5600") &&
                        _Plik.IsWeighted && _Plik.BarcodeFormat == YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD)
                    {
                        _Plik.EANData = _Plik.EANData.Substring(0, 6);
                    }

                    if (!_Plik.IsWeighted)
                    {
                        _Plik.QuantitySymbolType = YapQuantitySymbolTypes.PCS;
                    }
                    else
                    {
                        _Plik.QuantitySymbolType = YapQuantitySymbolTypes.KG;
                    }

                    _Plik.BeefLabeling = false;
                    if (DeviceTmp.Model == "DPS5600" || DeviceTmp.Model == "DPS5600LL" || DeviceTmp.Model == "DPS" || DeviceTmp.Model == "DPS3600")
                    {
                        _Plik.BeefLabeling = _Plu.Pochodzenie;
                    }

                    YapDigiDeviceString _Jeden;

                    _Jeden = new YapDigiDeviceString();
                    _Jeden.Text = _Plu.ItemName;
                    _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _ListGroup.NazwaFont);
                    _Plik.CommodityTexts.Add(_Jeden);

                    Int32 iLinie = 0;

                    if (_Plu.Skladniki.Count > 0)
                    {
                        foreach (string _Skladnik in _Plu.Skladniki)
                        {
                            // The 39-line limit applies only to non-SMFTP devices that are not on
                            // Ethernet and use Alpha labels.
                            if (DeviceTmp.Model != "SMFTP" &&
                                DeviceTmp.Interface != YapDeviceConnectionTypes.Ethernet &&
                                DeviceTmp.LabelType == YapDeviceLabelTypes.Standard)
                            {
                                if (iLinie >= 39)
                                    break;
                            }

                            _Jeden = new YapDigiDeviceString();
                            _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _ListGroup.SkladnikiFont);
                            _Jeden.Text = _Skladnik;
                            _Plik.Ingredients.Add(_Jeden);

                            iLinie++;

                            // At most 98 ingredient lines are sent to any device, because the loop
                            // stops once the count passes 97.
                            if (iLinie > 97)
                                break;
                        }
                    }

                    _Plik.Images[0] = 1;

                    if (htblPlayList != null)
                    {
                        if (htblPlayList.Count > 0)
                        {
                            IYapLanvovo_PlayListPLUItem _ListItem = null;

                            if (htblPlayList.ContainsKey(_Plik.PLUNumber.ToString()))
                            {

                                _ListItem = (IYapLanvovo_PlayListPLUItem)htblPlayList[_Plik.PLUNumber.ToString()];

                                _Plik.HTMLFileNamePCScale = _ListItem.HtmlFile;
                                _Plik.VideoFileNamePCScale = _ListItem.VideoFile;
                            }
                        }
                    }

                    // The six-digit cut for these models applies only to weighed EAN-13 items, as
                    // above. Applying it twice leaves the first six digits unchanged.
                    if ((DeviceTmp.Model == "DPS5600LL" || DeviceTmp.Model == "DPS5600") &&
                        _Plik.IsWeighted && _Plik.BarcodeFormat == YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD)
                    {
                        _Plik.EANData = _Plik.EANData.Substring(0, 6);
                    }

                    _Plik.MainGroupCode = 999;

                    _ListDataOut.Add(_Plik);
                    recordSize += _Plu.RecordSize;
                }

            }
            catch (Exception ex)
            {
                // The inner exception message is appended because parse and convert failures often
                // carry the useful detail there.
                string compileMsg = "Błąd generowania listy plu " + _FileType.ToString() + ". " + ex.Message
                                    + " PLU: " + _Plu.ItemCode;
                if (ex.InnerException != null)
                {
                    compileMsg = compileMsg + " : " + ex.InnerException.Message;
                }

                _DeviceError.Add(compileMsg);
            }

            return recordSize;

        }

        private void WriteYapNET(List<YapDigiAbstractFile> _ListDataOut,
            IYapDataObjectFile _YapFile, List<string> _Group, IYapDeviceTmp DeviceTmp)
        {
            IYapNETPlu p = null;

            // sEx records the field being converted so that the error message can name where the
            // PLU failed.
            string sEx = "";

            try
            {
                YapDigiPLUFile _Plik;

                foreach (IYapNETPlu _PluT in ((IYapNET_File)_YapFile).PluList)
                {
                    p = _PluT;

                    _Plik = new YapDigiPLUFile();

                    sEx = "PLU";
                    _Plik.PLUNumber = p.Plu;

                    sEx = "IsWeighted";
                    _Plik.IsWeighted = p.IsWeighted;

                    sEx = "Delete";
                    _Plik.FlagForDeleting = p.Delete;

                    sEx = "PLUTare";
                    _Plik.PLUTare = p.Tare;

                    sEx = "Price";
                    _Plik.UnitPrice = p.Price;

                    sEx = "EAN";
                    _Plik.EANData = p.EAN;

                    sEx = "BarcodeRightSide";
                    _Plik.BarcodeRightSide = (YapBarcodeRightSideTypes)Enum.Parse(typeof(YapBarcodeRightSideTypes), p.BarcodeRightSideContent.ToString());

                    sEx = "SellByDate";
                    _Plik.SellByDate = p.SellByDate;

                    sEx = "SellByTime";
                    _Plik.SellByTime = p.SellByTime;

                    sEx = "UsedByDate";
                    _Plik.UsedByDate = p.UsedByDate;

                    sEx = "PackedDate";
                    _Plik.PackedDate = p.PackedDate;

                    sEx = "PackedTime";
                    _Plik.PackedTime = p.PackedTime;

                    sEx = "Quantity";
                    _Plik.Quantity = p.Quantity;

                    sEx = "TraceabilityNumber";
                    _Plik.TraceabilityNumber = p.TraceabilityNumber;

                    sEx = "ProductionPlaceNumber";
                    _Plik.ProductionPlaceNumber = p.ProductionPlaceNumber;

                    if (p.Label1Format != "")
                    {
                        sEx = "Label1Format";
                        _Plik.Label1Format =
                                       (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), p.Label1Format);
                    }

                    if (p.Label2Format != "")
                    {
                        sEx = "Label2Format";
                        _Plik.Label2Format =
                                       (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), p.Label2Format);
                    }

                    if (p.LabelSubTotalFormat != "")
                    {
                        sEx = "LabelSubTotalFormat";
                        _Plik.LabelSubTotalFormat =
                                       (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), p.LabelSubTotalFormat);
                    }

                    if (p.LabelGrandTotalFormat != "")
                    {
                        sEx = "LabelGrandTotalFormat";
                        _Plik.LabelGrantTotalFormat =
                                       (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), p.LabelGrandTotalFormat);
                    }

                    if (p.Labeler != "")
                    {
                        sEx = "Labeler";
                        if (Enum.IsDefined(typeof(YapDPSLabelerTypes), p.Labeler))
                        {
                            _Plik.Labeler =
                                           (YapDPSLabelerTypes)Enum.Parse(typeof(YapDPSLabelerTypes), p.Labeler);
                        }
                        else
                        {
                            _Plik.Labeler = YapDPSLabelerTypes.MainLabeler;
                            eventDriverLog.LogAplikacjaDodaj(
                                EventLogEntryType.Warning, DateTime.Now,
                                "", "", "",
                                "Nieznana wartość dla labeler: " + p.Labeler + " - użyto wartość: MainLabeler.");
                        }
                    }

                    sEx = "BarcodeFormat";
                    try
                    {
                        // A numeric format string is cast straight to the enum. Otherwise it is
                        // parsed as an enum name.
                        try
                        {
                            _Plik.BarcodeFormat =
                                           (YapBarcodeFormatTypes)Convert.ToInt32(p.BarcodeFormat);
                        }
                        catch
                        {
                            _Plik.BarcodeFormat =
                                           (YapBarcodeFormatTypes)Enum.Parse(typeof(YapBarcodeFormatTypes), p.BarcodeFormat);
                        }
                    }
                    catch (Exception ex2)
                    {
                        throw new Exception("Błąd rzutowania formatu kodu kreskowego: " + ex2.Message);
                    }

                    sEx = "QuantitySymbol";
                    _Plik.QuantitySymbolType =
                                   (YapQuantitySymbolTypes)
                                   Enum.Parse(typeof(YapQuantitySymbolTypes), p.QuantitySymbol);

                    sEx = "Traceability";
                    _Plik.BeefLabeling = p.Traceability;

                    sEx = "ImageNumberPCScale";
                    // In this format the PC-scale image number is the PLU number itself.
                    _Plik.ImageNumberPCScale = p.Plu;

                    YapDigiDeviceString _Jeden;

                    foreach (IYapDataTextAndFont _IYapDataTextAndFont in p.CommodityTexts)
                    {
                        _Jeden = new YapDigiDeviceString();
                        sEx = "Tekst - Czcionka";
                        _Jeden.FontSize =
                                 (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _IYapDataTextAndFont.Font);
                        sEx = "Tekst";
                        _Jeden.Text = _IYapDataTextAndFont.Text;
                        _Plik.CommodityTexts.Add(_Jeden);
                    }

                    foreach (IYapDataTextAndFont _IYapDataTextAndFont in p.Ingredients)
                    {
                        _Jeden = new YapDigiDeviceString();
                        sEx = "Tekst - Czcionka";
                        _Jeden.FontSize =
                                 (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _IYapDataTextAndFont.Font);
                        sEx = "Tekst";
                        _Jeden.Text = _IYapDataTextAndFont.Text;
                        _Plik.Ingredients.Add(_Jeden);
                    }

                    foreach (IYapDataTextAndFont _IYapDataTextAndFont in p.SpecialMessages)
                    {
                        _Jeden = new YapDigiDeviceString();
                        sEx = "Tekst - Czcionka";
                        _Jeden.FontSize =
                                 (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _IYapDataTextAndFont.Font);
                        sEx = "Tekst";
                        _Jeden.Text = _IYapDataTextAndFont.Text;
                        _Plik.SpecialMessages.Add(_Jeden);
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        sEx = "ImageID";
                        // All ten image slots must be present and non-null, or this line throws
                        // and the conversion stops.
                        _Plik.Images[i] = p.Image[i].Numer;
                    }

                    sEx = "VideoFileNamePCScale";
                    _Plik.VideoFileNamePCScale = p.VideoFileNamePCScale;

                    sEx = "HTMLFileNamePCScale";
                    _Plik.HTMLFileNamePCScale = p.HtmlFileNamePCScale;

                    sEx = "FreeCode";
                    _Plik.FreeCode = p.FreeCode;

                    sEx = "MaxWeight";
                    _Plik.MaxWeight = p.WeightMax;

                    sEx = "MinWeight";
                    _Plik.MinWeight = p.WeightMin;

                    if (p.NutritionList.Count > 0)
                    {
                        YapDigiNutritionFile _Odzywcze = new YapDigiNutritionFile();

                        sEx = "NutritionNumber";
                        // Nutrition, advertisement and second-text links all reuse the PLU number
                        // as their record number.
                        _Odzywcze.NutritionNumber = p.Plu;

                        sEx = "LinkedNutritionNumber";
                        _Plik.LinkedNutritionNumber = p.Plu;
                        YapDigiNutritionField _Jeden1 = null;
                        foreach (IYapNETNutritionItem _NTItem in p.NutritionList)
                        {
                            _Jeden1 = new YapDigiNutritionField();

                            sEx = "CustomFieldName";
                            _Jeden1.CustomFieldName = _NTItem.CustomName;

                            sEx = "FieldName";
                            _Jeden1.FieldName = _NTItem.Key;

                            sEx = "NumericValue";
                            _Jeden1.NumericValue = _NTItem.Quantity;

                            sEx = "NumericValueUnitSymbol";
                            _Jeden1.NumericValueUnitSymbol = _NTItem.QuantityUnit;

                            sEx = "PercentageValue";
                            _Jeden1.PercentageValue = _NTItem.Percentage;

                            _Odzywcze.Fields.Add(_Jeden1);
                        }
                        sEx = "Nutritions";
                        _Plik.Nutritions = _Odzywcze;
                    }

                    // -1 means no linked texts. Otherwise 20 consecutive text numbers starting at
                    // the index are linked, for example 100 to 119.
                    if (p.PluTextStartIndex != -1)
                    {
                        for (int i = 0; i < 20; i++)
                        {
                            sEx = "LinkedTexts" + i.ToString();
                            _Plik.LinkedTexts.Add(p.PluTextStartIndex + i);
                        }
                    }

                    YapDigiAdditionalBarcodeFormat _Jeden2 = null;

                    foreach (IYapNETAdditionalBarcodeFormatsItem _NTBarcodeItem in p.AdditionalBarcodeFormatsList)
                    {
                        _Jeden2 = new YapDigiAdditionalBarcodeFormat();

                        sEx = "YapDigiAdditionalBarcodeFormat - BarcodeType";
                        _Jeden2.BarcodeType = (YapBarcodeTypes)Enum.Parse(typeof(YapBarcodeTypes), _NTBarcodeItem.Type);

                        // Code128 barcodes carry only a number. The EAN-13 fields are filled only
                        // for the other barcode types.
                        if (_Jeden2.BarcodeType == YapBarcodeTypes.Code128
                            || _Jeden2.BarcodeType == YapBarcodeTypes.EAN128)
                        {
                            sEx = "YapDigiAdditionalBarcodeFormat - BarcodeNumber";
                            _Jeden2.BarcodeNumber = _NTBarcodeItem.Number;
                        }
                        else
                        {

                            sEx = "YapDigiAdditionalBarcodeFormat - EAN13Data";
                            _Jeden2.EAN13Data = _NTBarcodeItem.EAN;

                            sEx = "YapDigiAdditionalBarcodeFormat - EAN13Type";
                            _Jeden2.EAN13Type =
                                (YapBarcodeFormatTypes)
                                Enum.Parse(typeof(YapBarcodeFormatTypes), _NTBarcodeItem.BarcodeFormat);

                            sEx = "YapDigiAdditionalBarcodeFormat - EAN13RightSide";
                            _Jeden2.EAN13RightSide =
                                (YapBarcodeRightSideTypes)
                                Enum.Parse(typeof(YapBarcodeRightSideTypes), _NTBarcodeItem.BarcodeContent);

                        }

                        sEx = "AdditionalBarcodeFormats";
                        _Plik.AdditionalBarcodeFormats.Add(_Jeden2);
                    }

                    sEx = "StorageTemperatureFirstLimit";
                    if (p.TemperatureMin != "")
                    {
                        _Plik.StorageTemperatureFirstLimit = Convert.ToInt32(p.TemperatureMin);
                    }

                    sEx = "StorageTemperatureSecondLimit";
                    if (p.TemperatureMax != "")
                    {
                        _Plik.StorageTemperatureSecondLimit = Convert.ToInt32(p.TemperatureMax);
                    }

                    _Jeden = new YapDigiDeviceString();
                    sEx = "TemperatureText - FontSize";
                    // The single temperature text is sent only when a font is given. An empty font
                    // drops the whole text.
                    if (p.TemperatureText.Font != "")
                    {
                        _Jeden.FontSize =
                        (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), p.TemperatureText.Font);
                    }
                    if (p.TemperatureText.Font != "")
                    {
                        sEx = "TemperatureText - Text";
                        _Jeden.Text = p.TemperatureText.Text;

                        sEx = "StorageTemperatureTexts";
                        _Plik.StorageTemperatureTexts.Add(_Jeden);
                    }

                    foreach (IYapDataTextAndFont dt in p.TemperaturesText)
                    {
                        _Jeden = new YapDigiDeviceString();
                        _Plik.StorageTemperatureTexts.Add(_Jeden);
                        sEx = "TemperaturesText - FontSize";
                        _Jeden.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), dt.Font);
                        sEx = "TemperaturesText - Text";
                        _Jeden.Text = dt.Text;
                    }
                    _Plik.MainGroupCode = 999;

                    if (p.Advertisement != null)
                    {
                        _Plik.LinkedAdvertisementNumber = p.Plu;
                    }

                    if (p.SecondName != null)
                    {
                        _Plik.LinkedSecondTexts.Add(p.Plu);
                    }

                    if (p.ShopName != null)
                    {
                        _Plik.ShopCode = p.ShopName.ShopNameNumber;
                    }

                    _ListDataOut.Add(_Plik);

                }

            }
            catch (Exception ex)
            {
                _DeviceError.Add("Błąd generowania listy plu (YapNET): " + ex.Message + " PLU: " + p.Plu + " (" + sEx + ")");
            }
        }

        private void WriteSmEth(List<YapDigiAbstractFile> _ListDataOut, IYapDataObjectFile _YapFile, List<string> _Group, IYapDeviceTmp DeviceTmp)
        {
            IYapSmEth_Plu _Plu = null;
            Hashtable htbImage = null;

            try
            {
                // The PC-scale image numbers are read back from the device so that they survive
                // the rewrite. On failure only a warning is added, and the PLUs are still written.
                if (((IYapSmEth_File)_YapFile).OdczytObrazkaDlaPLU)
                {
                    YapAbstractDevice ext = DeviceTmp.YapDevice;
                    if (!ext.Connected)
                    {
                        ext.Connect();
                    }

                    List<YapDigiAbstractFile> _Temp = ext.GetAllRecords(YapDeviceSupportedFileTypes.PLUFiles);
                    ext.Disconnect();

                    if (_Temp.Count > 0)
                    {
                        htbImage = new Hashtable();

                        foreach (YapDigiAbstractFile _PluD in _Temp)
                        {
                            // If the device returns duplicate PLU numbers, the first record wins.
                            if (!htbImage.ContainsKey(((YapDigiPLUFile)_PluD).PLUNumber))
                            {
                                htbImage.Add(((YapDigiPLUFile)_PluD).PLUNumber, ((YapDigiPLUFile)_PluD).ImageNumberPCScale);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _DeviceError.Add("Błąd odczytu listy plu (SM_Eth): " + ex.Message + " możliwe braki obrazków na klawiaturze.");
            }

            try
            {
                YapDigiPLUFile _Zap;

                foreach (IYapSmEth_Plu _PluT in ((IYapSmEth_File)_YapFile).PluList)
                {
                    _Plu = _PluT;

                    _Zap = new YapDigiPLUFile();
                    _Zap.PLUNumber = _Plu.NumerPlu;
                    _Zap.IsWeighted = _Plu.CzyWazony;
                    _Zap.FlagForDeleting = false;

                    // 0	Nie
                    // 1	Skasuj
                    if (_Plu.Action == 1)
                    {
                        _Zap.FlagForDeleting = true;
                    }

                    _Zap.UnitPrice = _Plu.CenaJednostkowa / 100d;

                    // The last character of BarCodeDane is the right-side content type, and the
                    // characters before it are the EAN data. For example, "2012340000005" gives
                    // flag 5 and data "201234000000". An empty value throws.
                    string sBarCodeFlow = _Plu.BarCodeDane.Substring(_Plu.BarCodeDane.Length - 1, 1);
                    string sBarCodeData = _Plu.BarCodeDane.Substring(0, _Plu.BarCodeDane.Length - 1);

                    _Zap.BarcodeRightSide = (YapBarcodeRightSideTypes)(Int32.Parse(sBarCodeFlow));
                    _Zap.EANData = sBarCodeData;

                    _Zap.SellByDate = _Plu.SprzedazDoDnia;
                    _Zap.SellByTime = _Plu.SprzedazDoGodziny;
                    _Zap.UsedByDate = _Plu.StockDay;
                    _Zap.PackedDate = _Plu.PakowanoDnia;
                    _Zap.PackedTime = _Plu.PakowanoOGodzinie;

                    _Zap.Quantity = 0;
                    _Zap.TraceabilityNumber = 0;
                    _Zap.ProductionPlaceNumber = 0;

                    _Zap.Label1Format = (YapLabelTypes)Enum.Parse(typeof(YapLabelTypes), _Plu.EtykietaTyp.ToString());
                    _Zap.BarcodeFormat = (YapBarcodeFormatTypes)(_Plu.BarCodeTyp == YapSmEth_EanTypes.No_barcode ? 1 : (int)_Plu.BarCodeTyp > 0 && (int)_Plu.BarCodeTyp < 12 ? (int)_Plu.BarCodeTyp + 1 : (int)_Plu.BarCodeTyp);
                    _Zap.QuantitySymbolType = (YapQuantitySymbolTypes)Enum.Parse(typeof(YapQuantitySymbolTypes), _Plu.SymbolJednostki);

                    _Zap.BeefLabeling = false;

                    if (_Plu.NumerRysunku1 != -1)
                        _Zap.Images[0] = _Plu.NumerRysunku1;
                    if (_Plu.NumerRysunku2 != -1)
                        _Zap.Images[1] = _Plu.NumerRysunku2;
                    if (_Plu.NumerRysunku3 != -1)
                        _Zap.Images[2] = _Plu.NumerRysunku3;
                    if (_Plu.NumerRysunku4 != -1)
                        _Zap.Images[3] = _Plu.NumerRysunku4;
                    if (_Plu.NumerRysunku5 != -1)
                        _Zap.Images[4] = _Plu.NumerRysunku5;
                    if (_Plu.NumerRysunku6 != -1)
                        _Zap.Images[5] = _Plu.NumerRysunku6;
                    if (_Plu.NumerRysunku7 != -1)
                        _Zap.Images[6] = _Plu.NumerRysunku7;
                    if (_Plu.NumerRysunku8 != -1)
                        _Zap.Images[7] = _Plu.NumerRysunku8;
                    if (_Plu.NumerRysunku9 != -1)
                        _Zap.Images[8] = _Plu.NumerRysunku9;
                    if (_Plu.NumerRysunku10 != -1)
                        _Zap.Images[9] = _Plu.NumerRysunku10;

                    if (_Plu.RabatTyp != YapSmEth_RabatTypes.Bez_rabatu)
                    {
                        YapDigiDiscount _Rabat = new YapDigiDiscount();
                        _Rabat.DiscountForFirstLimit = (double)_Plu.Rabat1Prog;
                        _Rabat.FirstLimit = _Plu.Rabat1ProgWartosc;
                        _Rabat.DiscountForSecondLimit = (double)_Plu.Rabat2Prog;
                        _Rabat.SecondLimit = _Plu.Rabat2ProgWartosc;
                        _Rabat.StartDate =
                            new DateTime(_Plu.RabatDataRozpoczecia.Year, _Plu.RabatDataRozpoczecia.Month,
                                         _Plu.RabatDataRozpoczecia.Day,
                                         _Plu.RabatGodzinaRozpoczecia.Hour, _Plu.RabatGodzinaRozpoczecia.Minute,
                                         _Plu.RabatGodzinaRozpoczecia.Second);
                        _Rabat.EndDate =
                            new DateTime(_Plu.RabatDataZakonczenia.Year, _Plu.RabatDataZakonczenia.Month,
                                         _Plu.RabatDataZakonczenia.Day,
                                         _Plu.RabatGodzinaZakonczenia.Hour, _Plu.RabatGodzinaZakonczenia.Minute,
                                         _Plu.RabatGodzinaZakonczenia.Second);
                        // No strike-through maps to NONE and a strike-through of both unit price and
                        // amount to COMPLEX. Any other value stops the whole conversion.
                        switch (_Plu.RabatPrzekreslenieTyp)
                        {
                            case YapSmEth_RabatPrzekreslenieTypes.Bez_przekreslenia:
                                _Rabat.MarkdownType = YapMarkdownTypes.NONE;
                                break;
                            case YapSmEth_RabatPrzekreslenieTypes.Przekreslenie_ceny_jednostkowej_i_naleznosci:
                                _Rabat.MarkdownType = YapMarkdownTypes.COMPLEX;
                                break;
                            default:
                                throw new Exception("Typ przekreślenia dla rabatu nie jest obługiwany.");
                        }

                        switch (_Plu.RabatTyp)
                        {
                            case YapSmEth_RabatTypes.Rabat_ceny_jednostkowej:
                                _Rabat.DiscountType = YapDiscountTypes.FixedUnitPrice;
                                break;
                            case YapSmEth_RabatTypes.Rabat_naleznosci:
                                _Rabat.DiscountType = YapDiscountTypes.FixedPrice;
                                break;
                            case YapSmEth_RabatTypes.Procentowy_rabat_ceny_jednostkowej:
                                _Rabat.DiscountType = YapDiscountTypes.Percentage;
                                break;
                            case YapSmEth_RabatTypes.Procentowy_rabat_naleznosci:
                                _Rabat.DiscountType = YapDiscountTypes.DiscountPercent;
                                break;
                            case YapSmEth_RabatTypes.Staly_rabat_naleznosci:
                                _Rabat.DiscountType = YapDiscountTypes.DiscountPrice;
                                break;
                            case YapSmEth_RabatTypes._PluTmp_bezplatny:
                                _Rabat.DiscountType = YapDiscountTypes.DiscountOff;
                                break;
                            default:
                                throw new Exception("Typ rabatu nie jest obługiwany.");
                        }

                        _Zap.Discount = _Rabat;
                    }

                    YapDigiDeviceString _Nazwa;
                    foreach (IYapDataTextAndFont _IYapTextAndFont in _Plu.NazwaLista)
                    {
                        _Nazwa = new YapDigiDeviceString();

                        // Lines that are blank or made only of spaces are skipped, so no empty
                        // text is sent.
                        if (_IYapTextAndFont.Text.Replace(" ", "") != "")
                        {
                            _Nazwa.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _IYapTextAndFont.Font);
                            _Nazwa.Text = _IYapTextAndFont.Text;
                            _Zap.CommodityTexts.Add(_Nazwa);
                        }
                    }

                    foreach (IYapDataTextAndFont _IYapTextAndFont in _Plu.SkladnikiLista)
                    {
                        _Nazwa = new YapDigiDeviceString();

                        if (_IYapTextAndFont.Text.Replace(" ", "") != "")
                        {
                            _Nazwa.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), _IYapTextAndFont.Font);
                            _Nazwa.Text = _IYapTextAndFont.Text;
                            _Zap.Ingredients.Add(_Nazwa);
                        }
                    }

                    Hashtable htblPlayList = null;

                    if (((IYapSmEth_File)_YapFile).PlayListForPlu.ContainsKey(DeviceTmp.DeviceID))
                    {
                        htblPlayList = (Hashtable)((IYapSmEth_File)_YapFile).PlayListForPlu[DeviceTmp.DeviceID];
                    }

                    if (htblPlayList != null)
                    {
                        if (htblPlayList.Count > 0)
                        {
                            IYapSmEth_PlayListPLUItem _ListItem = null;

                            if (htblPlayList.ContainsKey(_Zap.PLUNumber.ToString()))
                            {

                                _ListItem = (IYapSmEth_PlayListPLUItem)htblPlayList[_Zap.PLUNumber.ToString()];

                                _Zap.HTMLFileNamePCScale = _ListItem.HtmlFile;
                                _Zap.VideoFileNamePCScale = _ListItem.VideoFile;

                                // The image number kept from the device is restored only for PLUs
                                // that have a play-list entry.
                                if (htbImage != null)
                                {
                                    if (htbImage.ContainsKey(_Plu.NumerPlu))
                                    {
                                        Int32 iX = Convert.ToInt32(htbImage[_Plu.NumerPlu]);
                                        _Zap.ImageNumberPCScale = iX;
                                    }
                                }
                            }
                        }
                    }

                    _Zap.MainGroupCode = 999;
                    _ListDataOut.Add(_Zap);
                }
            }
            catch (Exception ex)
            {
                _DeviceError.Add("Błąd generowania listy plu (SM_Eth): " + ex.Message + " PLU: " + _Plu.NumerPlu);
            }
        }

        private void WritePelroRo(List<YapDigiAbstractFile> _ListDataOut, IYapDataObjectFile _YapFile, List<string> _Group, IYapDeviceTmp DeviceTmp)
        {
            IYapPelroRo_PLU _dataIn = null;
            try
            {
                YapDigiPLUFile _dataOut;
                foreach (IYapPelroRo_PLU _PluD in ((IYapPelroRo_File)_YapFile).PLUList)
                {
                    _dataIn = _PluD;

                    _dataOut = new YapDigiPLUFile();
                    _dataOut.PLUNumber = int.Parse(_dataIn.PLUCode.ToString());
                    _dataOut.IsWeighted = true;
                    _dataOut.FlagForDeleting = false;
                    // The decimal point is swapped for a comma before parsing, so this parse
                    // depends on a culture that uses a comma as its decimal separator.
                    _dataOut.UnitPrice = double.Parse(_dataIn.Price.Replace(".", ","));
                    _dataOut.Label1Format = YapLabelTypes.T1;
                    _dataOut.BarcodeFormat = YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD;
                    // The EAN is "9303" followed by the reference code, padded on the right with
                    // zeros to 13 digits. For example, 12345 becomes "9303123450000".
                    string _data = "9303" + _dataIn.ReferenceCode.ToString();
                    while (_data.Length < 13)
                        _data += "0";
                    _dataOut.EANData = _data;
                    _dataOut.QuantitySymbolType = YapQuantitySymbolTypes.KG;
                    _dataOut.BeefLabeling = false;
                    _dataOut.PackedDate = 0;
                    YapDigiDeviceString _Nazwa_LM = new YapDigiDeviceString();
                    if (_dataIn.Name.Replace(" ", "") != "")
                    {
                        _Nazwa_LM.FontSize = YapFontSizeTypes.Small;
                        _Nazwa_LM.Text = _dataIn.Name;
                        _dataOut.CommodityTexts.Add(_Nazwa_LM);
                    }

                    YapDigiMultiBarcode _multi2D = new YapDigiMultiBarcode();
                    _multi2D.Type = YapMultiBarcodeTypes.PackedDate;
                    _multi2D.Code = YapMultiBarcodeCodes.FormatCD;
                    _multi2D.Data = "FF [941] CD";
                    _dataOut.MultiBarcode1 = _multi2D;

                    _dataOut.MainGroupCode = 999;
                    _ListDataOut.Add(_dataOut);
                }

            }
            catch (Exception ex)
            {
                _DeviceError.Add("Błąd generowania listy plu (PelroRo_V1): " + ex.Message + " PLU: " + _dataIn.Name);
            }
        }

    }
}
