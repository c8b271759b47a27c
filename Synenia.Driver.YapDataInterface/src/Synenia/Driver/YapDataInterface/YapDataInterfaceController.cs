/*
 * Routes data file import and export to a format-specific controller chosen from a file-type enum,
 * and logs each step to an application log. The format comes from DaneTyp or, while that is still
 * Unknown, from the type name in the constructor arguments. KontrolerSprawdz creates the matching
 * controller once, and every later call reuses it. Import and Eksport pass the file path and data
 * object to that controller, then log per-type counts or the first device's address.
 * ParametryOdczytaj separately parses an XML request file into a data type, a parameter list and
 * device objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Obiekt kontroluje foramt pliku i przesyła go do odpowiedniego kontrolera obslugującego zadany format.
    /// </summary>
    public class YapDataInterfaceController : IYapDataInterfaceController
    {
        #region Datas

        /// <summary>
        /// Data object shared by Eksport, Import and the Dane property: Eksport stores what it is
        /// given, Import stores what the controller produced, and the Dane getter fills it from the
        /// controller while it is null.
        /// </summary>
        IYapDataObjectFile Dane4Export;
        /// <summary>
        /// Path used by Import, by Eksport as the base for the output name, and by
        /// ParametryOdczytaj; Import overwrites it with the controller's path for every format
        /// except YapNET.
        /// </summary>
        string DanePlik4Import;
        /// <summary>
        /// Holds the enum's default value until assigned; KontrolerSprawdz replaces it from the
        /// constructor arguments only while it equals Unknown, and AddresGet, Import and
        /// ParametryOdczytaj all switch on it.
        /// </summary>
        Driver.YapDataInterface.Enums.YapDataFileTypes DaneTyp4Import;

        /// <summary>
        /// Format-specific controller created lazily by KontrolerSprawdz; it stays null for the
        /// Unknown format, and once set it is kept for the life of this object even if DaneTyp
        /// changes later.
        /// </summary>
        IYapDataObjectKontroler mDataControler;
        YapLogController LogProtokol;
        YapArgs DataArgument;
        #endregion

        #region Costructor
        /// <summary>
        /// Only stores the arguments and builds no controller here, so the format can still be
        /// chosen through DaneTyp before the first call that needs a controller.
        /// </summary>
        public YapDataInterfaceController(YapArgs Parametry)
        {

            mDataControler = null;
            DataArgument = Parametry;
            LogProtokol = new YapLogController();

        }
        #endregion


        #region IYapDataInterfaceController Members

        /// <summary>
        /// Reading returns the stored data object; when that is null, it creates the controller if
        /// needed, takes the controller's current data object and caches it. Assigning null makes
        /// the next read fetch from the controller again.
        /// </summary>
        public IYapDataObjectFile Dane
        {
            get
            {
                if (Dane4Export == null)
                {
                    if (mDataControler == null)
                    {
                        KontrolerSprawdz();
                    }
                    Dane4Export = mDataControler.DaneObiekt;
                }
                return Dane4Export;
            }
            set
            {
                Dane4Export = value;
            }

        }

        public string DanePlik
        {
            get
            {
                return DanePlik4Import;
            }
            set
            {
                DanePlik4Import = value;
            }
        }

        public Driver.YapDataInterface.Enums.YapDataFileTypes DaneTyp
        {
            get
            {
                return DaneTyp4Import;
            }
            set
            {
                DaneTyp4Import = value;
            }
        }

        /// <summary>
        /// Each read runs KontrolerSprawdz, so reading this is enough to create the controller; for
        /// the Unknown format it still returns null.
        /// </summary>
        public IYapDataObjectKontroler DataControler { get { KontrolerSprawdz(); return mDataControler; } }
        /// <summary>
        /// Eksportuje dane do pliku
        /// </summary>
        public void Eksport(IYapDataObjectFile Dane)
        {
            // Stored before AddresGet, which reads the device list from this field rather than
            // from the parameter.
            Dane4Export = Dane;

            string AddresIP, AddresName;

            // The address of the first device in the data object is logged, so for the handled
            // formats the device list must hold at least one entry, or indexing [0] throws before
            // anything is exported. The controller, which resolves the file type AddresGet
            // switches on, must exist before that and before its data object and output path are
            // set on it below.
            KontrolerSprawdz();
            AddresGet(out AddresIP, out AddresName);

            LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, AddresIP, AddresName, "Eksport danych.");
            LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, AddresIP, AddresName, "Format danych: " + DaneTyp4Import.ToString());


            // The controller is given a new timestamped OUT_ name beside DanePlik instead of
            // DanePlik itself; OutputPlikAdresMake describes the name format.
            string DaneTmp = OutputPlikAdresMake(DanePlik4Import);

        

            // Export is called without arguments, so the data and the target path reach the
            // controller only through these two properties, and both must be set first.
            mDataControler.DaneObiekt = Dane4Export;
            mDataControler.DanePlik = DaneTmp;
            mDataControler.Export();
        }
        /// <summary>
        /// Generuje nowy obikt
        /// </summary>
        public object GenerujObiekt(object Typ)
        {
            // Stays null when Typ is not a YapDataInterfaceObjectTypes value, including null, so
            // other argument types give null rather than an exception; a value of that enum
            // outside the three cases below throws.
            object Data = null;
            if (Typ is YapDataInterfaceObjectTypes)
            {
                switch ((YapDataInterfaceObjectTypes)Typ)
                {
                    case YapDataInterfaceObjectTypes.TextAndFont:
                        Data = new DataObjects.YapDataTextAndFont();
                        break;
                    case YapDataInterfaceObjectTypes.TextAndFontLable:
                        Data = new TextAndFontModels.TextLabel();
                        break;
                    case YapDataInterfaceObjectTypes.LogStatus:
                        Data = new LogStatusModels.LogStatusEntry();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + Typ.ToString());
                }
            }

            return Data;
        }
        /// <summary>
        /// Odczytuje plik
        /// </summary>
        public void Import()
        {

            // These lines are logged before the controller exists, so the format shown is whatever
            // DaneTyp holds now; if it is Unknown, KontrolerSprawdz below may still resolve it
            // from the arguments.
            LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Import danych.");
            LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Format danych: " + DaneTyp4Import.ToString());

            KontrolerSprawdz();

            // Only the path is handed over; Importuj takes no arguments, and its result is read
            // back from DaneObiekt.
            mDataControler.DanePlik = DanePlik4Import;

            Enums.YapDataTypes DaneDataType = Enums.YapDataTypes.Unknown;


            // A failure is logged as an error and rethrown as a new exception carrying only the
            // message, so the original type and stack are not passed on and Dane4Export keeps its
            // previous value.
            try
            {
                mDataControler.Importuj();
            }

            catch (Exception Ex)
            {
                string Komunikat = "Błąd importu pliku: " + Ex.Message;
                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, DanePlik4Import, "", "", Komunikat);

                throw new Exception(Komunikat);
            }

            // A data type of Unknown skips all count logging but still reaches the step below that
            // stores the data object.
            DaneDataType = mDataControler.DaneObiekt.Type;
            if (DaneDataType != Enums.YapDataTypes.Unknown)
            {
                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Typ danych: " + DaneDataType.ToString());

                // Each branch casts DaneObiekt to the interface for its file format, so the
                // controller's object must implement it. A format or data type not listed throws
                // here, after a successful import and before Dane4Export is updated.
                switch (DaneTyp4Import)
                {
                    case Enums.YapDataFileTypes.YapNET:

                        switch (DaneDataType)
                        {
                            case Enums.YapDataTypes.PLU:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).PluList.Count.ToString() + " plu");
                                break;
                            case Enums.YapDataTypes.PresetKeys:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).PresetKeyList.Count.ToString() + " klawiszy");
                                break;
                            case Enums.YapDataTypes.Label:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).LabelList.Count.ToString() + " etykiet");
                                break;
                            case Enums.YapDataTypes.ConfigPrams:
                                // Configuration parameters are logged without a count.
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano paramertry konfiguracji.");
                                break;
                            case Enums.YapDataTypes.Traceability:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).TraceabilityList.Count.ToString() + " pozycji o pochodzeniu.");
                                break;
                            case Enums.YapDataTypes.PlayList:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).PlayList.Count.ToString() + " pozycji dla play listy");
                                break;
                            case Enums.YapDataTypes.PLUTexts:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).PluTextsList.Count.ToString() + " pozycji dla tekstów");
                                break;
                            case Enums.YapDataTypes.AiCode:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).AiCodeList.Count.ToString() + " pozycji dla tekstów");
                                break;
                            case Enums.YapDataTypes.BarcodeFormat:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).BarCodeList.Count.ToString() + " pozycji dla tekstów");
                                break;
                            // Clear logs which data type is being cleared rather than a number of
                            // items.
                            case Enums.YapDataTypes.Clear:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Kasowanie danych: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).ClearDataType.ToString() + " ");
                                break;
                            case Enums.YapDataTypes.FlexiBarcode:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " ");
                                break;
                            case Enums.YapDataTypes.Advertisement:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.YapNET.IYapNET_File)mDataControler.DaneObiekt).AdvertisementList.Count.ToString() + " ");
                                break;
                            default:
                                throw new Exception("Nieznanty typ danych: " + DaneDataType.ToString());

                        }
                        break;
                    case Enums.YapDataFileTypes.SM_ETH:
                        // For every format except YapNET the path is reloaded from the controller,
                        // so the log lines below and the DanePlik property show the path the
                        // controller holds after import.
                        DanePlik4Import = mDataControler.DanePlik;
                        switch (DaneDataType)
                        {
                            case Enums.YapDataTypes.PLU:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.SM_ETH.IYapSmEth_File)mDataControler.DaneObiekt).PluList.Count.ToString() + " plu");
                                break;
                            case Enums.YapDataTypes.PlayList:
                                // Play lists are reported as three separate counts: full screen,
                                // context screen and per-PLU lists.
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowane playlisty (FullScreen:" + ((DataObjects.SM_ETH.IYapSmEth_File)mDataControler.DaneObiekt).PlayList.FullScreenPlayList.Count.ToString() + ", ContextScreen:" + ((DataObjects.SM_ETH.IYapSmEth_File)mDataControler.DaneObiekt).PlayList.ContextScreenPlayList.Count.ToString() + ", PLU:" + ((DataObjects.SM_ETH.IYapSmEth_File)mDataControler.DaneObiekt).PlayList.PluPlayListList.Count.ToString() + ").");
                                break;
                            case Enums.YapDataTypes.FlexiBarcode:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.SM_ETH.IYapSmEth_File)mDataControler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " definicji flexibarcodów");
                                break;
                            default:
                                throw new Exception("Nieznanty typ danych: " + DaneDataType.ToString());
                        }
                        break;
                    case Enums.YapDataFileTypes.PelroRo_V1:
                        DanePlik4Import = mDataControler.DanePlik;
                        switch (DaneDataType)
                        {
                            case Enums.YapDataTypes.PLU:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.PelroRo.IYapPelroRo_File)mDataControler.DaneObiekt).PLUList.Count.ToString() + " plu");
                                break;
                            case Enums.YapDataTypes.FlexiBarcode:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.PelroRo.IYapPelroRo_File)mDataControler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " definicji flexibarcode");
                                break;
                            default:
                                throw new Exception("Nieznanty typ danych: " + DaneDataType.ToString());
                        }
                        break;
                    // Both DigiScales versions count PLUs from DigiScalesPluList, while
                    // InScalesInSklad_V1 below uses InScalesPluList.
                    case Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                    case Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                        DanePlik4Import = mDataControler.DanePlik;
                        switch (DaneDataType)
                        {
                            case Enums.YapDataTypes.PLU:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).DigiScalesPluList.Count.ToString() + " plu");
                                break;
                            case Enums.YapDataTypes.PresetKeys:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).PresetKeyList.Count.ToString() + " klawiszy");
                                break;
                            case Enums.YapDataTypes.Label:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).LabelList.Count.ToString() + " etykiet");
                                break;
                            case Enums.YapDataTypes.ConfigPrams:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Odczytano parametry konfiguracyjne.");
                                break;
                            case Enums.YapDataTypes.Clear:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Kasowanie danych: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).ClearDataType.ToString() + " ");
                                break;
                            default:
                                throw new Exception("Nieznanaty typ danych: " + DaneDataType);
                        }
                        break;
                    case Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        DanePlik4Import = mDataControler.DanePlik;
                        switch (DaneDataType)
                        {
                            case Enums.YapDataTypes.PLU:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).InScalesPluList.Count.ToString() + " plu");
                                break;
                            case Enums.YapDataTypes.PresetKeys:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).PresetKeyList.Count.ToString() + " klawiszy");
                                break;
                            case Enums.YapDataTypes.Label:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowano: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).LabelList.Count.ToString() + " etykiet");
                                break;
                            case Enums.YapDataTypes.ConfigPrams:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Odczytano parametry konfiguracyjne.");
                                break;
                            case Enums.YapDataTypes.PlayList:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Zaimportowane playlisty (FullScreen:" + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).PlayList.FullScreenPlayList.Count.ToString() + ", ContextScreen:" + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).PlayList.ContextScreenPlayList.Count.ToString() + ", PLU:" + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).PlayList.PluPlayListList.Count.ToString() + ").");
                                break;
                            case Enums.YapDataTypes.Clear:
                                LogProtokol.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, DanePlik4Import, "", "", "Kasowanie danych: " + ((DataObjects.Brarito.IYapLanvovo_File)mDataControler.DaneObiekt).ClearDataType.ToString() + " ");
                                break;
                            default:
                                throw new Exception("Nieznanaty typ danych: " + DaneDataType);
                        }
                        break;
                    default:
                        throw new Exception("Nieznanty typ danych: " + DaneTyp4Import.ToString());

                }
            }

            // Reached only when import and logging both succeed; afterwards the Dane getter
            // returns the imported object.
            Dane4Export = mDataControler.DaneObiekt;
        }
        /// <summary>
        /// Wydruk listy raportu statusu
        /// </summary>
        public void LogStatusGeneruj(List<IYapLogStatus> Dane)
        {
            // Unlike the other members this does not call KontrolerSprawdz, so a call that creates
            // the controller must come first, such as Import, Eksport, DeviceOnLineCheck or
            // reading DataControler.
            mDataControler.RaportGeneruj(Dane);
        }
        /// <summary>
        /// Parametry odczytaj
        /// </summary>
        public Enums.YapDataTypes ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia)
        {
            // Results are built in locals and copied to the out parameters only at the end, so on
            // any failure the method throws and the caller gets no partial lists.
            Enums.YapDataTypes DataType = Enums.YapDataTypes.Unknown;
            List<string> ParametryLista = new List<string>();   // Parametry sterujace odczytu
            List<object> DeviceLista = new List<object>();      // Lista urzadzen
            try
            {
                // Only the empty string is caught here; a null path passes this test, and
                // File.Exists returns false for null, so that path gets the missing-file message.
                if (DanePlik4Import == string.Empty) { throw new Exception("Brak nazwy dla pliku wejściowego."); }
                else
                {
                    if (!File.Exists(DanePlik4Import)) { throw new Exception("Brak pliku REQ dla polecenia odczytu."); }
                    else
                    {
                        XmlDocument DaneDoc = new XmlDocument();
                        DaneDoc.Load(DanePlik4Import);

                        // The document root must be an element named File; if it is missing, the
                        // null node throws when Type is read, and the outer handler reports it as
                        // a read error.
                        XmlNode DanePoleceniaNode = DaneDoc.SelectSingleNode("File");

                        string TypPoleceniaTXT = DanePoleceniaNode.SelectSingleNode("Type").InnerText;
                        Enums.YapDataTypes MyDataLoadType;
                        try
                        {
                            // Enum.Parse is case-sensitive here and also accepts numeric text.
                            // Only the seven data types in the switch are allowed, and the catch
                            // below replaces both a failed parse and the switch's own exception
                            // with the unknown-command message.
                            MyDataLoadType = (Enums.YapDataTypes)Enum.Parse(typeof(Enums.YapDataTypes), TypPoleceniaTXT);
                            switch (MyDataLoadType)
                            {
                                case Enums.YapDataTypes.RTReceipt: DataType = Enums.YapDataTypes.RTReceipt; break;
                                case Enums.YapDataTypes.PLU: DataType = Enums.YapDataTypes.PLU; break;
                                case Enums.YapDataTypes.PLUTexts: DataType = Enums.YapDataTypes.PLUTexts; break;
                                case Enums.YapDataTypes.PresetKeys: DataType = Enums.YapDataTypes.PresetKeys; break;
                                case Enums.YapDataTypes.Label: DataType = Enums.YapDataTypes.Label; break;
                                case Enums.YapDataTypes.Image: DataType = Enums.YapDataTypes.Image; break;
                                case Enums.YapDataTypes.RTPlayList: DataType = Enums.YapDataTypes.RTPlayList; break;
                                default: throw new Exception(MyDataLoadType.ToString());
                            }
                        }
                        catch { throw new Exception("Nieznany polecenie do odczytuj danych: " + TypPoleceniaTXT); }

                        // Parameter texts are kept in document order; a missing Data or Params
                        // element throws and becomes a read error, while a Params element with no
                        // Item children yields an empty list.
                        XmlNodeList ParamList = DanePoleceniaNode.SelectSingleNode("Data").SelectSingleNode("Params").SelectNodes("Item");
                        if (ParamList.Count > 0)
                        {
                            foreach (XmlNode i in ParamList)
                            {
                                ParametryLista.Add(i.InnerText);
                            }
                        }
                        // Devices is looked up outside the inner try, so a missing Devices element
                        // is reported only through the outer read error, without the device-list
                        // prefix.
                        XmlNodeList ConfigList = DanePoleceniaNode.SelectSingleNode("Devices").SelectNodes("Device");

                        // Holds the device being built so the error message can include its XML
                        // text; it is assigned before any step in the loop can throw.
                        XmlNode ConfigListNode = null;

                        try
                        {
                            foreach (XmlNode ConfigListNodeTMP in ConfigList)
                            {
                                ConfigListNode = ConfigListNodeTMP;

                                // The branch follows the DaneTyp property and does not call
                                // KontrolerSprawdz, so the format must already be set. With
                                // Unknown, the first device throws the unsupported-interface
                                // error, while a file with no Device elements returns an empty
                                // list for any format.
                                switch (DaneTyp)
                                {
                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                                        // Every listed child element must exist: SelectSingleNode
                                        // returns null for a missing one, reading its InnerText
                                        // then throws, and the catch below wraps that with the
                                        // device's XML.
                                        DataObjects.YapNET.IYapNETDevice DeviceYapNET = new global::Devices.NetworkDevice();
                                        DeviceYapNET.IP = ConfigListNode.SelectSingleNode("Ip").InnerText;
                                        DeviceYapNET.Model = ConfigListNode.SelectSingleNode("Model").InnerText;
                                        DeviceYapNET.Interface = ConfigListNode.SelectSingleNode("Interface").InnerText;
                                        DeviceYapNET.Firmware = ConfigListNode.SelectSingleNode("Firmware").InnerText;
                                        DeviceYapNET.Name = ConfigListNode.SelectSingleNode("Name").InnerText;
                                        DeviceYapNET.Manufacturer = ConfigListNode.SelectSingleNode("Manufacturer").InnerText;
                                        DeviceYapNET.GUID = ConfigListNode.SelectSingleNode("GUID").InnerText;
                                        DeviceLista.Add(DeviceYapNET);
                                        break;
                                    // Brarito_DigiScales_V1 is not listed here, so request files
                                    // for it fail with the unsupported-interface error.
                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                                        DataObjects.Brarito.IYapLanvovo_Device DeviceLanvovo = new BraritoModels.DeviceConfig();
                                        DeviceLanvovo.Adres = ConfigListNode.SelectSingleNode("Ip").InnerText;
                                        DeviceLanvovo.Model = ConfigListNode.SelectSingleNode("Model").InnerText;
                                        // The interface name is parsed case-insensitively, so
                                        // differing letter case maps to the same member, while a
                                        // name that is not a member of YapDeviceInterfaceType
                                        // throws.
                                        DeviceLanvovo.Interface = (Enums.YapDeviceInterfaceType)Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapDeviceInterfaceType), ConfigListNode.SelectSingleNode("Interface").InnerText, true);
                                        DeviceLanvovo.Firmware = ConfigListNode.SelectSingleNode("Firmware").InnerText;
                                        DeviceLanvovo.Nazwa = ConfigListNode.SelectSingleNode("Name").InnerText;
                                        DeviceLista.Add(DeviceLanvovo);
                                        break;
                                    default:
                                        throw new Exception("interfejs nie jest obługiwany.");
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            throw new Exception("Błąd generowania listy urządzeń: " + Ex.Message + Environment.NewLine + ConfigListNode.InnerText, Ex);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Every failure, including the ones already wrapped above, is wrapped again with
                // the full ToString text of Ex, so the message contains nested messages and stack
                // traces; the original is also kept as InnerException.
                throw new Exception("Błąd odczytu pliku: "+ Ex, Ex);
            }

            Parametry = ParametryLista;
            Urzadzenia = DeviceLista;
            return DataType;
        }
       
        #endregion

        #region Privates
        /// <summary>
        /// Kontrola poprawności kontrolera i jeli potrzeba tworzy go
        /// </summary>
        private void KontrolerSprawdz()
        {
            // Runs only while no controller exists; later calls keep the first controller even if
            // DaneTyp has changed since.
            if (mDataControler == null)
            {
                if (DaneTyp4Import == Driver.YapDataInterface.Enums.YapDataFileTypes.Unknown)
                {
                    // A DaneTyp set before first use takes precedence over the constructor
                    // arguments. Otherwise the argument's type name is parsed case-sensitively,
                    // and a name that is not in the enum throws.
                    DaneTyp4Import = (Driver.YapDataInterface.Enums.YapDataFileTypes)Enum.Parse(typeof(Driver.YapDataInterface.Enums.YapDataFileTypes), DataArgument.DaneTyp);
                }
                switch (DaneTyp4Import)
                {
                    // Unknown, including an argument that names Unknown, creates nothing and
                    // leaves the controller null.
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.Unknown: break;
                    // Only the YapNET controller is built without the constructor arguments; the
                    // three Brarito formats share ScaleDataController, and PelroRo_V1 gets
                    // DeviceDataImporter.
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET: mDataControler = new YapNetControllers.YapDataObjectController(); break;
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH: mDataControler = new SmEthControllers.SmEthDataController(DataArgument); break;
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1: mDataControler = new BraritoControllers.ScaleDataController(DataArgument); break;
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1: mDataControler = new BraritoControllers.ScaleDataController(DataArgument); break;
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2: mDataControler = new BraritoControllers.ScaleDataController(DataArgument); break;
                    case Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1: mDataControler = new DeviceDataImport.DeviceDataImporter(DataArgument); break;

                    default: throw new Exception("Nieznany format danych: " + DaneTyp4Import.ToString());
                }
            }
        }

        /// <summary>
        /// Builds the export path in the input's folder as OUT_, the input name without extension,
        /// then year, month, day, 24-hour hour, minute, second and millisecond joined by
        /// underscores, then the input extension. Month through second are zero-padded to two
        /// digits. Milliseconds are padded only below 10, so 7 gives 07 while 123 stays 123. For
        /// example, plu.xml at 09:05:03.007 gives a name ending in _09_05_03_07.xml.
        /// </summary>
        private string OutputPlikAdresMake(string plikInput)
        {
            string plikOutput = "";
            // Nowa nazwa pliku wyjściowego

            plikOutput += Path.GetDirectoryName(plikInput) + Path.DirectorySeparatorChar + "OUT_" + Path.GetFileNameWithoutExtension(plikInput) + "_";

            plikOutput += DateTime.Now.Year.ToString();
            plikOutput += "_";
            if (DateTime.Now.Month < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Month.ToString();
            plikOutput += "_";
            if (DateTime.Now.Day < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Day.ToString();
            plikOutput += "_";
            if (DateTime.Now.Hour < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Hour.ToString();
            plikOutput += "_";
            if (DateTime.Now.Minute < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Minute.ToString();
            plikOutput += "_";
            if (DateTime.Now.Second < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Second.ToString();
            plikOutput += "_";
            if (DateTime.Now.Millisecond < 10) { plikOutput += "0"; }
            plikOutput += DateTime.Now.Millisecond.ToString();

            plikOutput += Path.GetExtension(plikInput);

            return plikOutput;
        }

        /// <summary>
        /// Only the YapNET, SM_ETH and the two Brarito formats listed here are handled; any other
        /// type, Brarito_DigiScales_V2 and PelroRo_V1 included, throws before the export starts.
        /// </summary>
        private void AddresGet(out string AddresIP, out string AddresName)
        {
            // Both outputs start as empty strings, but every supported case overwrites them and
            // every other case throws, so the defaults are never returned.
            AddresIP = "";
            AddresName = "";
            switch (DaneTyp4Import)
            {
                case Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                    // The cast requires Dane4Export to implement the format's file interface;
                    // otherwise it throws before anything is logged.
                    AddresIP = ((DataObjects.YapNET.IYapNET_File)Dane4Export).DeviceList[0].IP.ToString();
                    AddresName = ((DataObjects.YapNET.IYapNET_File)Dane4Export).DeviceList[0].Name.ToString();
                    break;
                case Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                    AddresIP = ((DataObjects.SM_ETH.IYapSmEth_File)Dane4Export).DeviceList[0].Adres.ToString();
                    AddresName = ((DataObjects.SM_ETH.IYapSmEth_File)Dane4Export).DeviceList[0].Nazwa.ToString();
                    break;
                // Both of these Brarito formats read the same device interface, which names its
                // fields Adres and Nazwa instead of IP and Name.
                case Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                case Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    AddresIP = ((DataObjects.Brarito.IYapLanvovo_File)Dane4Export).DeviceList[0].Adres.ToString();
                    AddresName = ((DataObjects.Brarito.IYapLanvovo_File)Dane4Export).DeviceList[0].Nazwa.ToString();
                    break;
                default:
                    throw new Exception("Nieznany typ pliku do ekportu danych: " + DaneTyp4Import.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Creates the controller if needed and delegates the online check to it. A failure inside
        /// the controller's check is rethrown as a new exception with only its message, while
        /// errors from creating the controller pass through unwrapped.
        /// </summary>
        public void DeviceOnLineCheck()
        {
            KontrolerSprawdz();
            try
            {
                mDataControler.DeviceOnLineCheck();
            }
            catch (Exception Ex)
            {
                throw new Exception("Bład ostawdzenia status urządzeń: " + Ex.Message);
            }
        }
    }
}
