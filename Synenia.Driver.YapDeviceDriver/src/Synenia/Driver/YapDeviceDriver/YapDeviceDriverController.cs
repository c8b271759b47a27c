/*
 * Runs a batch import or export between data files and networked devices, after checking a signed
 * license library and the license itself. The constructor sets up the text and database logs.
 * Execute must run next: it creates the event journal, checks the license, fixes the interface
 * type and GUI mode, and then either runs one DataExport or DataImport at once or, for the three
 * Brarito_ interface types, starts a timer whose callback calls Process to watch an input folder.
 * Imports reach the devices through ClearItemData, which builds a package per device and starts
 * one background thread per device through DataExportItem; exports start read threads the same
 * way. Fields such as _AktualnaOperacja, _DataIn, _DeviceList, the done-event array and the
 * running-thread counter carry each file's context between these steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Timers;


using Synenia.YapLog;
using Synenia.YapLogDB;
using Synenia.Driver.YapDevice;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;


namespace Synenia.Driver.YapDeviceDriver
{
    public partial class YapDeviceDriverController
    {

        /// <summary>
        /// Text built once, when the controller is created, from a fixed prefix, the current long
        /// date and long time and a fixed suffix, so it differs from run to run. Execute asks the
        /// license library to sign it and then checks that signature against the public key
        /// embedded in this assembly, so both steps must use this same field value.
        /// </summary>
        private string _ApiLicenceKey = "Synenia" + DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString() + "zxcvbnm";

        /// <summary>
        /// Created only by Execute, and only for the three Brarito_ interface types. For every
        /// other type it stays null and no cyclic processing happens. TimerProcessCallback toggles
        /// Enabled around each cycle and replaces the short start-up interval with the configured
        /// one.
        /// </summary>
        private System.Timers.Timer _TimerProces = null;
        private List<string> _CommunicationGlobalErrorList = new List<string>();

        /// <summary>
        /// Data object of the file being handled, taken from the data interface controller's Dane
        /// in DataExport and DataImport. ClearItemData reads and changes its Polecenie and Type,
        /// and the Brarito_ branches cast it to the interface-specific file type, so it must be set
        /// before ClearItemData runs.
        /// </summary>
        private Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _DataIn;
        /// <summary>
        /// Path of the file being handled. For YapNET it is the second command-line argument.
        /// Process sets it to each renamed .LAST file in turn, and DataImport replaces it for
        /// SM_ETH with the path the data interface reports. Controllers created later are given the
        /// value it has at the moment they are built.
        /// </summary>
        private string _AktualnaOperacja = string.Empty;
        /// <summary>
        /// Source name for the Windows event journal, chosen per interface type in Execute before
        /// the journal controller is created.
        /// </summary>
        private string _DziennikZdarzenWindows = string.Empty;
        /// <summary>
        /// Scratch text for the progress and status lines written in DataExport. Process's per-file
        /// catch also appends the inner exception message to it.
        /// </summary>
        private string _CommunicationErrorMessage = "";
        /// <summary>
        /// When true, the user-information window is shown, and every Show helper and the
        /// progress-bar code check it first. Execute sets it per interface type. For PelroRo_V1 it
        /// keeps its false default.
        /// </summary>
        private bool _WyswietlajGUI = false;
        /// <summary>
        /// Number of device threads started by DataExportItem and not yet finished. It is raised
        /// with Interlocked.Increment after each start. DataExport, and ClearItemData when queueing
        /// is on, spin until it is back to zero, and volatile makes each pass of those loops read
        /// it afresh.
        /// </summary>
        private volatile int _WatekiIlosc = 0;

        private Synenia.YapLog.YapLogController _Log;

        private YapLogDBController _LogDB;

        /// <summary>
        /// Event journal controller. Execute creates it, so every method that writes to it,
        /// including the timer callback, needs Execute to have run first.
        /// </summary>
        private YapDziennikZdarzenKontroler _DziennikZdarzen = null;

        /// <summary>
        /// Re-entry guard for TimerProcessCallback. It is set while a cycle runs, so a tick that
        /// arrives during a cycle does nothing. Process clears it in its catch before rethrowing,
        /// because the callback's own reset is skipped when an exception leaves the try block.
        /// </summary>
        private bool _DriverActionInProgress = false;

        /// <summary>
        /// When true, Process takes files in the order Directory.GetFiles returns them. When false,
        /// which is its starting value, the files are ordered by creation time.
        /// </summary>
        private bool _BrakSortowaniaPlikow = false;

        /// <summary>
        /// Requested action. For YapNET, Execute parses it from the first character of the first
        /// argument, and it sets Write for SM_ETH and PelroRo_V1; the Brarito_ types leave it at
        /// Unknown. Its numeric value is also written into database log rows on license, MAC and
        /// device-limit errors.
        /// </summary>
        private Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes _WymaganaOperaca = Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Unknown;

        private Synenia.YapTools.YapArgs _Parameters;

        /// <summary>
        /// Data interface controller. DeviceOnLineCheck and DataImport create it only when it is
        /// null and reuse it otherwise, while DataExport always replaces it. Callers set DaneTyp
        /// and DanePlik on it before each use.
        /// </summary>
        private Synenia.Driver.YapDataInterface.IYapDataInterfaceController _DataInterfaceController = null;

        /// <summary>
        /// Devices of the current operation. It is cleared and refilled at the start of DataExport
        /// (by ReadAll) and of each ClearItemData call (by WriteProcedura).
        /// </summary>
        private List<IYapDeviceTmp> _DeviceList = new List<IYapDeviceTmp>();


        /// <summary>
        /// Messages gathered while packages are built. The same list object is handed to the
        /// data-file processor when that processor is created. CheckUserInfoError logs and shows
        /// the entries and then empties the list, and ClearItemData empties it before each device.
        /// </summary>
        private List<string> _UzytkownikInfo = new List<String>();

        /// <summary>
        /// Data type of the imported file. DataImport sets it and uses it to choose the main send
        /// and the follow-up types.
        /// </summary>
        private Synenia.Driver.YapDataInterface.Enums.YapDataTypes _Typ;

        private Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes _TypInterface;

        /// <summary>
        /// License data, fetched from the license library the first time it is needed. Execute,
        /// DataExportItem and ClearItemData each load it if it is still null.
        /// </summary>
        private Synenia.License.Licencja.IYapLicencja _YapLicence = null;

        /// <summary>
        /// One slot per device of the current run. DataExportItem puts a new unsignalled event into
        /// slot IndexTemp before it starts a thread. Slots of devices that never get a thread stay
        /// null, and the wait loop in ClearItemData skips them.
        /// </summary>
        private ManualResetEvent[] _ThreadPool_DoneEvents = null;

        /// <summary>
        /// Data-file processor, created on first use by ExtendedDataControllerCheckGenerate with
        /// the file path current at that moment. DataExport and DataImport drop it at the end, so
        /// the next file gets one built for its own path.
        /// </summary>
        private DataTransfer.DataTransferBase _extendedDataController = null;

        /// <summary>
        /// Device-file driver used by WriteProcedura and ReadProcedura. ImportProcedura creates it
        /// once and it is then kept, together with the file path and interface type it was created
        /// with.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice.IYapDeviceController _DeviceController = null;

        /// <summary>
        /// View of the user-information window and its form. GenerateMessageUC builds both the
        /// first time a GUI message is shown.
        /// </summary>
        private Synenia.Driver.ShellViewContracts.IYapDeviceShellView _UserInfo = null;
        private Form _UserInfoForm = null;

        /// <summary>
        /// Number of cycles between periodic online checks. Together with the counter below,
        /// SprawdzStatusUrzadzen checks devices on every sixth call: the counter goes from 1 to 6,
        /// 6 is greater than 5, the check runs and the counter returns to 0.
        /// </summary>
        private int _InterfaceCheckRefreshInterval = 5;

        private int _InterfaceCheckRefreshIntervalCounter = 0;


        /// <summary>
        /// Elapsed handler of the folder-watching timer. It runs on a thread-pool thread and drives
        /// one Process cycle at a time.
        /// </summary>
        private void TimerProcessCallback(object sender, ElapsedEventArgs e)
        {
            string msg = string.Empty;


            // A tick that arrives while a cycle is still running is dropped here, not queued.
            if (!_DriverActionInProgress)
            {
                _DriverActionInProgress = true;

                try
                {
                    // The timer is stopped for the whole cycle so that no ticks pile up while
                    // files are processed. The finally block starts it again even when Process
                    // throws.
                    _TimerProces.Enabled = false;

                    msg = "";
                    msg = msg + "Start cyklicznego przetwarzania danych.";

                    // Needs _DziennikZdarzen, which only Execute creates.
                    _DziennikZdarzen.DodajInformacje("Aktualny plik log: " + _Log.LogPlikSciezkaOdczytaj);
                    _DziennikZdarzen.DodajInformacje(msg);

                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", msg);

                    Process();

                    msg = "";
                    msg = msg + "Przetwarzanie cykliczne danych zakończone.";

                    _DziennikZdarzen.DodajInformacje(msg);
                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", msg);
                }
                finally
                {
                    _TimerProces.Enabled = true;
                }

                // Runs only when the try block finished normally. An exception from Process skips
                // this block and the flag reset below, which is why Process clears the flag
                // itself.
                if (_TimerProces.Enabled)
                {
                    // Execute starts the timer with a 5 ms interval so the first cycle runs almost
                    // at once. After that first cycle the interval becomes AktualizacjaInterwal
                    // seconds in milliseconds; for example, 30 gives 30000 ms. A value outside the
                    // Int16 range makes Convert.ToInt16 throw. Whole seconds times 1000 can never
                    // equal 5, so this switch happens once.
                    if (_TimerProces.Interval == 5.0)
                    {
                        _TimerProces.Enabled = false;
                        _TimerProces.Interval = Convert.ToInt16(_Parameters.AktualizacjaInterwal) * 1000;
                        _TimerProces.Enabled = true;
                    }
                }

                _DriverActionInProgress = false;
            }

        }


        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="Parameters">parametry przekazane z lini comend</param>
        public YapDeviceDriverController(Synenia.YapTools.YapArgs Parameters)
        {
            // The order matters here. The text log must exist before anything is logged, and the
            // database log must exist before archived entries are deleted and the type tables are
            // refreshed. The event journal and the license are not touched here; Execute sets them
            // up.
            _Parameters = Parameters;
            _Log = new Synenia.YapLog.YapLogController();
            // Every log call passes the current file path as its operation field. In the
            // constructor that path is still empty.
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Start sterownika");

            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", this.GetVersion());
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Log: " + _Log.LogPlikSciezkaOdczytaj);
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Start kontrolera LOG");


            _LogDB = new YapLogDBController();
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Start kontrolera LOG DB");


            _LogDB.KasujLogArch();
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Kasowonie archiwalnych logów DB");

            _LogDBTabelaTypyAktualizuj();

            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "LogDB Aktualizacja zakończona");


        }

        /// <summary>
        /// Reports and empties the messages collected in _UzytkownikInfo. The result is true when
        /// there were no messages and false otherwise. Each message is logged as an error and added
        /// to the window. When the GUI is on and there were messages, the device view and then the
        /// message view are each shown for two seconds, which blocks the calling thread for four
        /// seconds.
        /// </summary>
        private bool CheckUserInfoError()
        {
            bool Result = true;

            if (_UzytkownikInfo.Count > 0)
            {
                Result = false;
            }

            foreach (var errori in _UzytkownikInfo)
            {
                _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", errori);
                ShowUserInfoAdd(errori);

            }

            if (_WyswietlajGUI)
            {
                if (_UzytkownikInfo.Count > 0)
                {
                    _UserInfo.ShowDevice();
                    Thread.Sleep(2000);
                    _UserInfo.ShowUserInfo();
                    Thread.Sleep(2000);
                }
            }

            // Clearing here means each message is reported only once, whether or not it was shown.
            _UzytkownikInfo.Clear();

            return Result;

        }



        /// <summary>
        /// aktualizacja typów w bazie danych
        /// </summary>
        private void _LogDBTabelaTypyAktualizuj()
        {

            // Each table maps an enum's numeric value to its name, built by parsing every name
            // back to its value. For example, EventLogEntryType.Error, whose value is 1, becomes
            // the entry 1 -> "Error". Hashtable.Add throws on a repeated key, so for the first two
            // enums two names sharing one value would make the constructor throw.
            Hashtable Lista = new Hashtable();
            Lista.Clear();
            foreach (string nazwa in Enum.GetNames(typeof(EventLogEntryType)))
            {
                EventLogEntryType objekt = (EventLogEntryType)Enum.Parse(typeof(EventLogEntryType), nazwa);
                Lista.Add((int)objekt, objekt.ToString());
            }
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: Status start");
            _LogDB.TabelaTypyAktualizuj("Tb_StatusTyp", Lista);
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: Status ok");


            // The same Hashtable is reused for each table, so it is cleared before each build.
            // Without this, entries from the previous enum would be written into the next table.
            Lista.Clear();
            foreach (string nazwa in Enum.GetNames(typeof(Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes)))
            {
                Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes objekt = (Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes)Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes), nazwa);
                // Unknown (None for data files) is left out of the command and data-file tables;
                // every other member is written under its numeric value.
                if (objekt != Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Unknown)
                {
                    Lista.Add((int)objekt, objekt.ToString());
                }
            }
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: Command start");
            _LogDB.TabelaTypyAktualizuj("Tb_CommandTyp", Lista);
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: Command ok");


            Lista.Clear();
            foreach (string nazwa in Enum.GetNames(typeof(Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes)))
            {
                Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes objekt = (Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes)Enum.Parse(typeof(Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes), nazwa);
                if (objekt != Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.None)
                {
                    // This table uses the indexer instead of Add, so two names sharing one value
                    // do not throw; the name that comes later from Enum.GetNames wins.
                    Lista[(int)objekt] = objekt.ToString();
                }
            }

            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: DataFile start");
            _LogDB.TabelaTypyAktualizuj("Tb_DataFileTyp", Lista);
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Tabela: DataFile ok");



        }

        /// <summary>
        /// Odczyt danych z logu
        /// </summary>
        /// <returns>lista z wynikami</returns>
        private List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus> _GetDeviceLogList()
        {
            // Turns each row of the DeviceLog table of the database status log into a LogStatus
            // object made by the data interface controller, so that controller must already exist.
            // DataImport and ClearItemData use a non-empty result to stop sending further data
            // types. DataExport and DataImport also pass the list to LogStatusGeneruj.
            List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus> ReturnList = new List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus>();
            Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus YapLogStatus = null;


            DataTable Log = _LogDB.StatusLog.Tables["DeviceLog"];


            foreach (DataRow rowLog in Log.Rows)
            {
                YapLogStatus = (Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus)_DataInterfaceController.GenerujObiekt(Synenia.Driver.YapDataInterface.YapDataInterfaceObjectTypes.LogStatus);

                // Numbers are parsed from the cell text. A null cell gives an empty string, and
                // int.Parse then throws FormatException, which ends the whole list build.
                // DateTime.Parse on the last field uses the current culture, so the stored text
                // must match it.
                YapLogStatus.BladID = int.Parse(rowLog["BladId"].ToString());
                YapLogStatus.BladOpis = rowLog["BladOpis"].ToString();
                YapLogStatus.DaneTypID = int.Parse(rowLog["DaneTypId"].ToString());
                YapLogStatus.DaneTypOpis = rowLog["DaneTypOpis"].ToString();
                YapLogStatus.PolecenieID = int.Parse(rowLog["PolecenieId"].ToString());
                YapLogStatus.PolecenieOpis = rowLog["PolecenieOpis"].ToString();
                // Column names differ from property names here: PlikOpis fills PlikNazwa, and
                // UrzadzenieOpis fills UrzadzenieNazwa.
                YapLogStatus.PlikNazwa = rowLog["PlikOpis"].ToString();
                YapLogStatus.Pozycja = int.Parse(rowLog["Pozycja"].ToString());
                YapLogStatus.UrzadzenieID = rowLog["UrzadzenieId"].ToString();
                YapLogStatus.UrzadzenieNazwa = rowLog["UrzadzenieOpis"].ToString();
                YapLogStatus.DataCzas = DateTime.Parse(rowLog["DataGodzina"].ToString());

                ReturnList.Add(YapLogStatus);
            }


            return ReturnList;
        }



        /// <summary>
        /// pobranie wersji
        /// </summary>
        /// <returns>wersja</returns>
        private string GetVersion()
        {
            // Reads the file version of this assembly's file and returns it as "Wersja: " followed
            // by that version. The constructor logs this text, and ShowInitialInfo puts it in the
            // window title.
            Assembly asm = Assembly.GetExecutingAssembly();
            string wynik = "";

            if (asm != null)
            {
                System.Diagnostics.FileVersionInfo vInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
                wynik += "Wersja: " + vInfo.FileVersion;
            }

            return wynik;
        }

        /// <summary>
        /// sprawdzenie plików dll
        /// </summary>        
        private IList<string> GetVersions()
        {
            // Returns one text line per matching DLL, which ShowInitialInfo writes to the log. The
            // list is empty when no file matches.
            IList<string> liststring = new List<string>();

            // Only DLLs matching Synenia.Driver.*.dll in the folder of the running assembly are
            // listed. Directory.GetFiles returns an empty array, never null, when none match.
            string fileAsm = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar;
            FileVersionInfo info = null;
            string wynik = "";

            string[] files = System.IO.Directory.GetFiles(fileAsm, "Synenia.Driver.*.dll");
            if (files != null)
            {
                foreach (var file in files)
                {
                    info = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                    // Each line is the file name without .dll, then ": V." and the file version. A
                    // DLL without a version resource gives an empty version, because FileVersion
                    // is then null and string concatenation treats null as empty.
                    wynik = System.IO.Path.GetFileNameWithoutExtension(file) + ": V." + info.FileVersion;

                    liststring.Add(wynik);

                }
            }

            return liststring;
        }

        /// <summary>
        /// Checks that SignatureString is a valid RSA signature over pcString, using the public key
        /// stored as an embedded XML resource and SHA1 as the hash; it returns true only on a
        /// match. Execute calls it inside its license try block. A missing resource, a bad key or a
        /// signature that is not valid Base64 therefore throws and ends the run through that
        /// block's error path.
        /// </summary>
        private bool VerifyData(string pcString, string SignatureString)
        {
            bool Result = false;

            string PublicOnlyKeyXml = "";

            string resourceName = "";
            resourceName = "Synenia.Driver.YapDeviceDriver.Publiczny.xml";
            // GetManifestResourceStream returns null when no resource has this exact name, and the
            // StreamReader constructor then throws ArgumentNullException.
            Stream strmReadKey = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

            StreamReader myResourceSR = new StreamReader(strmReadKey);
            PublicOnlyKeyXml = myResourceSR.ReadToEnd();
            myResourceSR.Close();
            strmReadKey.Close();

            RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();

            rsaCryptoServiceProvider.FromXmlString(PublicOnlyKeyXml);

            // Encoding.ASCII turns every non-ASCII character into '?', including any a localized
            // long date may contain, so only a signature made over those same bytes verifies.
            byte[] dataBytes = Encoding.ASCII.GetBytes(pcString);
            byte[] signBytes = Convert.FromBase64String(SignatureString);


            Result = rsaCryptoServiceProvider.VerifyData(dataBytes, "SHA1", signBytes);

            return Result;
        }


        /// <summary>
        /// start sterownika/usługi
        /// </summary>
        public void Execute(Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes Typ, bool GUIStatus)
        {
            // Runs the driver once. It picks the event journal name, checks the library and the
            // license and, if both pass, runs one export or import or starts the folder timer. A
            // failed license check ends the process. Any later failure is logged and shown, and
            // Execute then returns.
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Start sterownika");


            _TypInterface = Typ;
            // The event log source name depends on the interface type. For the Brarito types it
            // comes from the command line, and YapDRV is used when none was given.
            switch (Typ)
            {
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                    _DziennikZdarzenWindows = "YapNet";
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                    _DziennikZdarzenWindows = "SMEth";
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1:
                    _DziennikZdarzenWindows = "PelroRo";
                    break;

                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    if (_Parameters.DziennikZdarzenWindows != null)
                    {
                        _DziennikZdarzenWindows = _Parameters.DziennikZdarzenWindows;
                    }
                    else
                    {
                        _DziennikZdarzenWindows = "YapDRV";
                    }
                    break;
                default:
                    throw new Exception("Nieznany typ danych.");

            }

            // The journal must exist before the license block, because that block's catch writes
            // to it.
            _DziennikZdarzen = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Aplikacja, _DziennikZdarzenWindows);



            try
            {
                // The license is loaded and the library verified only on the first call; after
                // that, _YapLicence is reused.
                if (_YapLicence == null)
                {
                    _YapLicence = Synenia.License.YapLicencjaKontroler.Licencja.LicencjaDane;

                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "Sprawdzenie legalności DLL.");


                    // The license library signs the per-run key text, and VerifyData checks the
                    // result against the embedded public key. A library that cannot produce that
                    // signature makes this step throw.
                    string XmlSigMessage = Synenia.License.YapLicencjaKontroler.Licencja.SignLibraryKey(_ApiLicenceKey);

                    if (VerifyData(_ApiLicenceKey, XmlSigMessage))
                    {
                        _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "Bibloteka licencji prawidłowa.");
                    }
                    else
                    {
                        throw new Exception("Błąd weryfikacji bibloteki licencji.");
                    }

                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "DLL OK.");

                }

                // An inactive license throws with its own description, which the catch below logs.
                if (_YapLicence.Aktywna)
                {
                    // The interface type from the command line is mapped to the license's
                    // interface type. Every type the first switch accepts has a case here, so the
                    // none value remains only for types that switch already rejected.
                    Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.none;

                    switch (_TypInterface)
                    {
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.YapLanvovoDigiScales;
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.YapLanvovoDigiScales2;
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.YapLanvovoInScales;
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.SCMEth;
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.YapNet;
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1:
                            _YapLicenceDataInterfaceTyp = Synenia.License.Licencja.YapLicencjaDaneInterfaceTyp.PelroRo;
                            break;
                    }

                    // A license for a different interface is refused. The mismatch details are
                    // appended to the license description, and the exception carries the whole
                    // description.
                    if (_YapLicence.DataInterfaceTyp != _YapLicenceDataInterfaceTyp)
                    {
                        _YapLicence.Opis = _YapLicence.Opis + "Błąd typu interfejsu komunikacji: " + Environment.NewLine;
                        _YapLicence.Opis = _YapLicence.Opis + "Interfejs z konfiguracji: " + _TypInterface.ToString() + Environment.NewLine;
                        _YapLicence.Opis = _YapLicence.Opis + "Interfejs z pliku licencji: " + _YapLicence.DataInterfaceTyp.ToString() + Environment.NewLine;
                        throw new Exception(_YapLicence.Opis);
                    }

                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "Licencja ważna.");

                }
                else
                {
                    throw new Exception(_YapLicence.Opis);
                }


            }
            catch (Exception Wyjatek)
            {
                // Any license failure is written to the journal, the text log and the device
                // database log with code 999. The process then exits with the current exit code,
                // which is 0 unless something set it, so the return after Environment.Exit is
                // never reached.
                string Info = "";
                Info = Info + "Błąd licencji (" + Environment.ExitCode.ToString() + "): " + Wyjatek.Message;

                string ArgInfo = "";
                // The second argument is logged only when there are more than two arguments. With
                // exactly two, ArgInfo stays empty.
                if (_Parameters.ARGS != null)
                {
                    if (_Parameters.ARGS.Length > 2)
                        ArgInfo = _Parameters.ARGS[1];
                }

                _DziennikZdarzen.DodajInformacje(Info);

                _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", Info);

                _LogDB.LogUrzadzenieDodaj(DateTime.Now, "", "", ArgInfo, (int)this._WymaganaOperaca, 0, 0, 0, 999, Info, -1);
                Environment.Exit(Environment.ExitCode);
                return;
            }


            try
            {

                switch (Typ)
                {
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                        // YapNET needs at least two arguments, the action and the file; with
                        // fewer, indexing throws and the catch below handles it. Only the first
                        // character of the action is parsed. A digit becomes that numeric value
                        // whether or not a member has it, and a letter must be the whole name of a
                        // member. An undefined number reaches the default of the command switch
                        // below and throws; an unknown letter throws here.
                        string Operacja = _Parameters.ARGS[0];
                        string Plik = _Parameters.ARGS[1];

                        _WymaganaOperaca = (Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes)Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes), Operacja[0].ToString());

                        _AktualnaOperacja = Plik;
                        _WyswietlajGUI = GUIStatus;


                        break;

                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                        // SM_ETH always imports. The window is forced on when the second argument
                        // is I=1 in any letter case; otherwise the caller's GUIStatus decides.
                        _WymaganaOperaca = Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Write;

                        if (_Parameters.ARGS.Length > 1)
                        {
                            if (_Parameters.ARGS[1].ToUpper() == "I=1")
                            {
                                _WyswietlajGUI = true;
                            }
                        }

                        if (!_WyswietlajGUI)
                        {
                            _WyswietlajGUI = GUIStatus;
                        }

                        break;

                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                        _WyswietlajGUI = GUIStatus;
                        break;

                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        _WyswietlajGUI = GUIStatus;
                        break;

                    // PelroRo_V1 always imports and never reads GUIStatus, so its window stays
                    // off.
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1:
                        _WymaganaOperaca = Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Write;
                        break;

                    default:
                        throw new Exception("Nieznany typ danych.");

                }





                ShowInitialInfo();

                ShowUserInfoAdd("Uruchomienie aplikacji.");


                // The three Brarito interfaces run on the timer and watch the input folder; every
                // other interface runs one import or export now and returns.
                if ((_TypInterface != Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1) && (_TypInterface != Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2) && (_TypInterface != Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1))
                {



                    _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Polecenie: " + _WymaganaOperaca);


                    ShowUserInfoAdd("Polecenie: " + _WymaganaOperaca);

                    // DoEvents lets the window draw the lines just added before the long operation
                    // blocks this thread.
                    Application.DoEvents();


                    // Unknown does nothing. Read exports device data to a file, and Write imports
                    // a file into the devices.
                    switch (_WymaganaOperaca)
                    {
                        case Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Unknown:
                            break;

                        case Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Read:
                            DataExport();
                            break;

                        case Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Write:
                            DataImport();
                            break;


                        default:
                            throw new Exception("Nieznane polecenie: " + _WymaganaOperaca.ToString());
                    }

                }
                else
                {
                    // AutoReset keeps its default of true. After the first cycle,
                    // TimerProcessCallback replaces the 5 ms first interval. Execute returns right
                    // after this, and the timer keeps working on pool threads.
                    _TimerProces = new System.Timers.Timer();
                    _TimerProces.Interval = 5;
                    _TimerProces.Elapsed += new ElapsedEventHandler(TimerProcessCallback);
                    _TimerProces.Enabled = true;


                    _DziennikZdarzen.DodajInformacje("Przetwarzanie danych co: " + Convert.ToString(_Parameters.AktualizacjaInterwal) + " sekund.");
                }



            }
            catch (Exception Wyjatek)
            {
                // Errors after the license check are logged with the full exception text,
                // including the stack, and shown. Execute then returns without the
                // end-of-operation step.
                string _RunInfoMessageErrorTmp = String.Empty;
                _RunInfoMessageErrorTmp = _RunInfoMessageErrorTmp + "Błąd wykonania polecnia: " + Wyjatek.ToString();
                _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", _RunInfoMessageErrorTmp);

                ShowUserInfoAdd(_RunInfoMessageErrorTmp);

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    Console.WriteLine(_RunInfoMessageErrorTmp);
                }
                return;
            }

            // For the Brarito_ types this runs straight after the timer is started, not after any
            // file has been processed.
            ShowUserInfoAdd("Zakończenie działania aplikacji.");

            if (_WyswietlajGUI)
            {
                // EndOfOperationInfo only sets the progress value; it does not close the window.
                EndOfOperationInfo();
            }
        }


        /// <summary>
        /// Builds the title line from the interface type and the version, and writes it to the text
        /// log, the journal and the window title. It then logs the version of each DLL that
        /// GetVersions finds. PelroRo_V1 has no case and gets the default text. Process calls this
        /// again whenever a cycle finds files.
        /// </summary>
        private void ShowInitialInfo()
        {
            string Info = "";
            Info = Info + "Synenia Plus Sp. z o.o. - ";
            switch (this._TypInterface)
            {
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                    Info = Info + "Sm_Eth: " + GetVersion();

                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                    Info = Info + "YapNET: " + GetVersion();
                    break;

                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                    Info = Info + "YapNETDriverService (Brarito_DigiScales): " + GetVersion();
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                    Info = Info + "YapNETDriverService (Brarito_DigiScales2): " + GetVersion();
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    Info = Info + "YapNETDriverService (Brarito_InScale): " + GetVersion();
                    break;
                default:
                    Info = Info + "Aplikacja nieznana - wersja: " + GetVersion();
                    break;
            }

            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", Info);

            _DziennikZdarzen.DodajInformacje(Info);

            ShowUserInfoTitle(Info);



            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczyt wersji plików: ");
            IList<string> Lista = GetVersions();
            foreach (var info in Lista)
            {
                _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", info);
            }
            _Log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "-----------------------");
        }

        /// <summary>
        /// Deletes the stored device statuses in the database through the call that takes no device
        /// address, unlike the per-device form used in ClearItemData. DataExport and DataImport run
        /// it before anything else.
        /// </summary>
        private void StartUsuwaniaStaryStatusow()
        {
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Kasowanie starych statusów urządzeń.");
            _LogDB.StatusUrzadzenieSkasuj();
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Kasowanie starych statusów urządzeń: OK.");
        }



        /// <summary>
        /// proces działający w tle
        /// </summary>
        private void Process()
        {
            // Runs one folder-watching cycle. It checks devices every sixth cycle, lists the
            // KatalogIn folder, keeps the files that are ready, renames each to an upper-case
            // .LAST name, and then exports or imports each one in turn. A failure for one file is
            // logged and the next file is still handled. Any other failure clears the in-progress
            // flag and is rethrown with its message only.
            string TmpInfo = string.Empty;

            try
            {
                SprawdzStatusUrzadzen();

                //lokalizacja plików wyjściowych
                string _CommunicationDataPath = _Parameters.KatalogIn;


                string[] Lista;

                List<string> ListaPlikow = new List<string>();

                string Plik = "";

                if (_BrakSortowaniaPlikow)
                {
                    // Unsorted listing, used only when _BrakSortowaniaPlikow is true.
                    Lista = System.IO.Directory.GetFiles(_CommunicationDataPath, "*.*");
                }
                else
                {
                    DirectoryInfo di = new DirectoryInfo(_CommunicationDataPath);
                    FileInfo[] fi = di.GetFiles();
                    // The comparer sorts oldest first; the copy loop below reverses this, so Lista
                    // ends up newest first. The selection loop walks Lista from the end, so
                    // ListaPlikow is filled oldest first.
                    Array.Sort<FileInfo>(fi, delegate (FileInfo f1, FileInfo f2) { return f1.CreationTime.CompareTo(f2.CreationTime); });

                    Lista = new string[fi.Length];
                    FileInfo _fileInfoTmp;
                    for (int t = 0; t < fi.Length; t++)
                    {

                        _fileInfoTmp = fi[fi.Length - t - 1];
                        Lista[t] = _fileInfoTmp.FullName;
                    }
                }

                Plik = "";
                // The type test holds on every call in this class, because only these types start
                // the timer that calls Process. With an empty folder nothing is selected and the
                // cycle ends after the online check.
                if (((_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1) || (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2) || (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1)) && (Lista.Length > 0))
                {
                    for (int t = Lista.Length - 1; t >= 0; t--)
                    {


                        Plik = Lista[t];

                        // A base name starting with REQ, in any letter case, is a read request. It
                        // is taken at once, with no size check, and later goes to DataExport.
                        if (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("REQ") == 0)
                        {

                            ListaPlikow.Add(Plik);
                        }
                        else
                        {
                            if (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1)
                            {
                                // Log files are never picked up. The control file INSCALES.TXT
                                // qualifies, as do base names starting with CLR_, PL_, LAB_, CFG_,
                                // PLU_ or KYB_. For example, lab_12.xml has the base name LAB_12
                                // after upper-casing and so matches LAB_.
                                if (System.IO.Path.GetExtension(Plik).ToUpper() != ".LOG")
                                {
                                    if ((System.IO.Path.GetFileName(Plik).ToUpper() == "INSCALES.TXT")
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CLR_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PL_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("LAB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CFG_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PLU_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("KYB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        )
                                    {

                                        // A file is taken only if its length is the same before
                                        // and after a pause of FTPCzasUspieniaNaUpload ms, so a
                                        // file still being written is left for a later cycle. The
                                        // pauses run one after another: four candidates with a
                                        // 2000 ms pause hold the cycle for 8 seconds. Under a
                                        // debugger there is no pause, so every candidate passes.
                                        long LenOne = new System.IO.FileInfo(Plik).Length;
                                        if (!System.Diagnostics.Debugger.IsAttached)
                                            System.Threading.Thread.Sleep(_Parameters.FTPCzasUspieniaNaUpload);

                                        long LenTwo = new System.IO.FileInfo(Plik).Length;

                                        if (LenOne == LenTwo)
                                            ListaPlikow.Add(Plik);

                                    }
                                }
                            }

                            if (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2)
                            {
                                if (System.IO.Path.GetExtension(Plik).ToUpper() != ".LOG")
                                {
                                    // Same rules as for Brarito_DigiScales_V1, with INSCALES2.TXT
                                    // as the control file.
                                    if ((System.IO.Path.GetFileName(Plik).ToUpper() == "INSCALES2.TXT")
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CLR_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PL_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("LAB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CFG_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PLU_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("KYB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        )
                                    {

                                        long LenOne = new System.IO.FileInfo(Plik).Length;
                                        if (!System.Diagnostics.Debugger.IsAttached)
                                            System.Threading.Thread.Sleep(_Parameters.FTPCzasUspieniaNaUpload);

                                        long LenTwo = new System.IO.FileInfo(Plik).Length;

                                        if (LenOne == LenTwo)
                                            ListaPlikow.Add(Plik);

                                    }
                                }
                            }
                            if (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1)
                            {
                                if (System.IO.Path.GetExtension(Plik).ToUpper() != ".LOG")
                                {
                                    // For InScales the control file is matched on the full name
                                    // INSCALES with no extension, unlike the INSCALES.TXT and
                                    // INSCALES2.TXT names of the other two Brarito types.
                                    if ((System.IO.Path.GetFileName(Plik).ToUpper() == "INSCALES")
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper() == "SCALEOK")
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CLR_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PL_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("LAB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("CFG_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                         || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("PLU_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        || (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf("KYB_") == 0 && System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper().IndexOf(".XML") != 0)
                                        )
                                    {
                                        long LenOne = new System.IO.FileInfo(Plik).Length;

                                        if (!System.Diagnostics.Debugger.IsAttached)
                                            System.Threading.Thread.Sleep(_Parameters.FTPCzasUspieniaNaUpload);

                                        long LenTwo = new System.IO.FileInfo(Plik).Length;

                                        // SCALEOK passes the name test and costs the size-check
                                        // pause, but it is never added to the list.
                                        if (LenOne == LenTwo)
                                            if (System.IO.Path.GetFileNameWithoutExtension(Plik).ToUpper() != "SCALEOK")
                                                ListaPlikow.Add(Plik);

                                    }
                                }
                            }

                        }

                    }
                }







                if (ListaPlikow.Count > 0)
                {
                    string newPath = "";
                    string newNamePath = "";
                    string newFinallyPath = "";

                    for (int Lp = 0; Lp < ListaPlikow.Count; Lp++)
                    {
                        // Files with the base name SCALEOK, INSKLAD or SKLADOK keep their names.
                        // Every other selected file is renamed, in the same folder, to its
                        // upper-cased base name plus .LAST; for example, in\lab_1.xml becomes
                        // in\LAB_1.LAST. A REQ file is renamed too and still starts with REQ
                        // afterwards.
                        if ((System.IO.Path.GetFileNameWithoutExtension(ListaPlikow[Lp]).ToUpper() != "SCALEOK")
                            && (System.IO.Path.GetFileNameWithoutExtension(ListaPlikow[Lp]).ToUpper() != "INSKLAD")
                            && (System.IO.Path.GetFileNameWithoutExtension(ListaPlikow[Lp]).ToUpper() != "SKLADOK")
                            )
                        {
                            newPath = System.IO.Path.GetFileNameWithoutExtension(ListaPlikow[Lp]) + ".last";
                            newNamePath = System.IO.Path.GetDirectoryName(ListaPlikow[Lp]);
                            newFinallyPath = newNamePath + System.IO.Path.DirectorySeparatorChar + newPath.ToUpper();

                            // File.Move throws when the target exists, so a .LAST file left by an
                            // earlier file with the same base name is deleted first. Two selected
                            // files that share a base name, such as LAB_1.xml and LAB_1.txt, both
                            // map to LAB_1.LAST. The second rename then deletes the first one's
                            // result, and both list entries point to the same path.
                            if (File.Exists(newFinallyPath))
                            {
                                File.Delete(newFinallyPath);
                            }

                            if (System.Diagnostics.Debugger.IsAttached)
                            {
                                if (File.Exists(newFinallyPath))
                                {
                                    File.Delete(newFinallyPath);
                                }

                                File.Move(ListaPlikow[Lp], newFinallyPath);
                            }
                            else
                            {
                                File.Move(ListaPlikow[Lp], newFinallyPath);
                            }
                            // The list now holds the new paths, which later steps use as the
                            // current file. ClearItemData matches device file names against this
                            // .LAST name.
                            ListaPlikow[Lp] = newFinallyPath;
                        }
                    }

                    ShowInitialInfo();

                    TmpInfo = "";



                    // Polish count wording: 1 takes "plik", 2 to 4 take "pliki", and 5 or more
                    // take "plików". The list is never empty here, so 0 never reaches the last
                    // branch.
                    if (ListaPlikow.Count >= 5)
                    {
                        TmpInfo = TmpInfo + "Znaleziono " + ListaPlikow.Count.ToString() + " plików.";
                    }
                    else if (ListaPlikow.Count == 1)
                    {
                        TmpInfo = TmpInfo + "Znaleziono " + ListaPlikow.Count.ToString() + " plik.";
                    }
                    else
                    {
                        TmpInfo = TmpInfo + "Znaleziono " + ListaPlikow.Count.ToString() + " pliki.";
                    }

                    _DziennikZdarzen.DodajInformacje(TmpInfo);

                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", TmpInfo);




                    //wykonanie operacji na plikach
                    for (int LpPliki = 0; LpPliki < ListaPlikow.Count; LpPliki++)
                    {

                        _AktualnaOperacja = ListaPlikow[LpPliki];

                        // A file removed since the rename is skipped without a message, including
                        // one already deleted by an earlier entry's export.
                        if (System.IO.File.Exists(_AktualnaOperacja))
                        {

                            TmpInfo = "";


                            TmpInfo = TmpInfo + "Przetwarzanie pliku: " + _AktualnaOperacja + ".";

                            // The online check runs before every file, with DanePlik set to that
                            // file, in addition to the periodic check at the start of the cycle.
                            DeviceOnLineCheck();


                            _DziennikZdarzen.DodajInformacje(TmpInfo);


                            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", TmpInfo);


                            try
                            {
                                // The renamed REQ file still starts with REQ, so it goes to
                                // DataExport; every other file goes to DataImport.
                                if (System.IO.Path.GetFileNameWithoutExtension(_AktualnaOperacja).ToUpper().IndexOf("REQ") == 0)
                                {
                                    DataExport();
                                }
                                else
                                {
                                    DataImport();
                                }


                            }
                            catch (System.Exception Wyjatek)
                            {

                                // Only the exception message is logged for the file. The inner
                                // exception's message is appended to _CommunicationErrorMessage
                                // instead.
                                TmpInfo = "";
                                TmpInfo = TmpInfo + "Błąd przetwarzania pliku: " + _AktualnaOperacja + ":" +
                                    Wyjatek.Message;

                                if (Wyjatek.InnerException != null)
                                    this._CommunicationErrorMessage = this._CommunicationErrorMessage + ": " + Wyjatek.InnerException.Message;

                                this._CommunicationErrorMessage += ".";


                                _DziennikZdarzen.DodajBlad(TmpInfo);
                                _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", TmpInfo);

                            }
                            TmpInfo = "";
                            TmpInfo = TmpInfo + "Przetwarzanie pliku: " + _AktualnaOperacja + " zakończone.";
                            _DziennikZdarzen.DodajInformacje(TmpInfo);
                            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", TmpInfo);



                        }

                    }



                }






            }
            catch (System.Exception Wyjatek)
            {
                // The flag is cleared here because TimerProcessCallback skips its own reset when
                // this exception escapes. The rethrow keeps only the message, not the original
                // stack.
                _DriverActionInProgress = false;
                throw new Exception("Błąd przetwarzania danych: " + Wyjatek.Message);
            }


        }

        /// <summary>
        /// Called once at the start of each Process cycle. It counts cycles and runs
        /// DeviceOnLineCheck when the counter passes _InterfaceCheckRefreshInterval.
        /// </summary>
        private void SprawdzStatusUrzadzen()
        {
            _InterfaceCheckRefreshIntervalCounter++;
            if (_InterfaceCheckRefreshIntervalCounter > _InterfaceCheckRefreshInterval)
            {
                _InterfaceCheckRefreshIntervalCounter = 0;
                DeviceOnLineCheck();
            }
        }

        /// <summary>
        /// Asks the data interface controller to check which devices answer on the network, for the
        /// current interface type and file. It creates the controller if none exists and otherwise
        /// reuses it, overwriting DaneTyp and DanePlik each time.
        /// </summary>
        private void DeviceOnLineCheck()
        {
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Sprawdzanie status urządzeń w sieci.");

            if (_DataInterfaceController == null)
            {
                _DataInterfaceController = new Synenia.Driver.YapDataInterface.YapDataInterfaceController(_Parameters);
            }

            _DataInterfaceController.DaneTyp = this._TypInterface;
            _DataInterfaceController.DanePlik = _AktualnaOperacja;
            _DataInterfaceController.DeviceOnLineCheck();

            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Sprawdzanie status urządzeń zakończone.");
        }



        /// <summary>
        /// Builds the window on first use. On every call it resets the window: an empty message,
        /// the OK button shown, progress bars cleared and the message view shown. Nothing happens
        /// when the GUI is off.
        /// </summary>
        private void GenerateMessageUC()
        {
            if (_WyswietlajGUI)
            {
                if (_UserInfo == null)
                {

                    _UserInfo = new Presenters.MainPresenter();


                    string NazwaOkna = "";
                    // Only the types listed here have a window title. Any other interface type
                    // throws when the window is first built.
                    switch (_TypInterface)
                    {
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                            NazwaOkna = "YapDRV - sterownik";
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                            NazwaOkna = "Synenia Plus - sterownik Sm_Eth";
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                            NazwaOkna = "Synenia Plus - sterownik C4 DigiScales";
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                            NazwaOkna = "Synenia Plus - sterownik C4 InScales";
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                            NazwaOkna = "Synenia Plus - sterownik C4 DigiScales2";
                            break;
                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1:
                            NazwaOkna = "Synenia Plus - sterownik PelroRo";
                            break;

                        default:
                            throw new System.Exception("Nieznany typ danych dla nazwy okna: " + _TypInterface.ToString());

                    }


                    // The title chosen above is passed to the presenter to obtain the form shown
                    // below.
                    this._UserInfoForm = _UserInfo.GetFormByName(NazwaOkna);

                }

                _UserInfo.SetUserMessage("");
                _UserInfo.ButtonOKVisible();
                _UserInfo.ClearProgressBar();
                _UserInfo.ShowUserInfo();


                // Form.Show is modeless, so execution continues while the window stays open.
                this._UserInfoForm.Show();
            }

        }

        /// <summary>
        /// Marks the end of a run in the window by setting the progress value to 3. It does nothing
        /// without the GUI or before the window exists.
        /// </summary>
        private void EndOfOperationInfo()
        {
            if (_WyswietlajGUI)
            {
                if (_UserInfo != null)
                {
                    _UserInfo.SetProgressValue(3);
                }
            }
        }


        /// <summary>
        /// Always returns a new bar docked to the top, but attaches it to the window only when the
        /// GUI is on and the window exists. Callers can therefore set its label in every mode; an
        /// unattached bar is simply never shown.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC AppendProgressBar()
        {
            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC Result = new Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC();
            Result.Dock = DockStyle.Top;

            if (_WyswietlajGUI)
            {
                if (_UserInfo != null)
                {
                    _UserInfo.AddProgressBar(Result);
                }
            }

            return Result;
        }

        /// <summary>
        /// Sets the window's message text, building the window first if needed. Without the GUI it
        /// does nothing.
        /// </summary>
        private void ShowUserInfoTitle(string Text)
        {
            if (_WyswietlajGUI)
            {
                if (_UserInfo == null)
                {
                    GenerateMessageUC();
                }
                _UserInfo.SetUserMessage(Text);
            }
        }

        /// <summary>
        /// Adds one line to the window's message list, building the window on first use. Without
        /// the GUI the text goes nowhere, so callers that need it kept also write it to the log.
        /// </summary>
        private void ShowUserInfoAdd(string Text)
        {
            if (_WyswietlajGUI)
            {
                if (_UserInfo == null)
                {
                    GenerateMessageUC();
                }
                _UserInfo.AddUserInfoLine(Text);
            }
        }

        /// <summary>
        /// odczyt danych
        /// </summary>
        private void DataExport()
        {


            // Handles a read request. It reads the request's parameters and device list, starts
            // one read thread per device, waits for all of them, deletes the request file and
            // writes the status log. The device list is cleared first so ReadAll starts from an
            // empty list.
            _DeviceList.Clear();

            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _YapProgresBarLabelUC = null;

            StartUsuwaniaStaryStatusow();


            // A new data interface controller is always made here, replacing any earlier one, and
            // it is pointed at this request file.
            _DataInterfaceController = new Synenia.Driver.YapDataInterface.YapDataInterfaceController(_Parameters);
            _DataInterfaceController.DaneTyp = this._TypInterface;
            _DataInterfaceController.DanePlik = _AktualnaOperacja;

            this._CommunicationErrorMessage = "Odczyt parametrów z pliku: " + _AktualnaOperacja + ".";
            ShowUserInfoAdd(this._CommunicationErrorMessage);
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", this._CommunicationErrorMessage);


            List<string> Parametry;
            List<object> Urzadzenia;


            // Returns the requested data type and fills the parameter texts and the raw device
            // entries from the request file.
            Synenia.Driver.YapDataInterface.Enums.YapDataTypes DataTypeIn = _DataInterfaceController.ParametryOdczytaj(out Parametry, out Urzadzenia);


            Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes _CommunicationMethod;
            // Each readable data type maps to the device file type to read; for example, PLU maps
            // to Plu and Label maps to Labels. Any other type throws before any device is
            // contacted.
            switch (DataTypeIn)
            {
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.RTReceipt:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.RTReceiptBuffer;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.RTPlayList:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PlaylistLog;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Plu;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLUTexts:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.CharactersText;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PresetKeys:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Keyboard;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Label:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Labels;
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Image:
                    _CommunicationMethod = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.KeyboardImages;
                    break;
                default:
                    throw new Exception("Nieznane polecenie dla odczytu danych: " + DataTypeIn.ToString());
            }

            _DataIn = _DataInterfaceController.Dane;
            _DataIn.Polecenie = Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Write;
            _DataIn.Type = DataTypeIn;



            // The raw device entries are copied into the output object's device list. Only YapNET,
            // Brarito_DigiScales_V1 and Brarito_InScalesInSklad_V1 are handled here, so a read
            // request under any other interface throws.
            switch (_TypInterface)
            {
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                    {
                        foreach (var element in Urzadzenia)
                        {
                            ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)_DataIn).DeviceList.Add((IYapNETDevice)element);
                        }
                    }
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    {
                        foreach (var element in Urzadzenia)
                        {
                            ((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)_DataIn).DeviceList.Add((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_Device)element);
                        }
                        break;
                    }
                default:
                    throw new System.Exception("Błąd: odczyt danych nie jest obsługiwany");
            }



            // A new device-file driver for this file turns the raw device entries into
            // _DeviceList. The size of that list then fixes the size of the done-event array
            // below.
            Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice.IYapDeviceController _DeviceControllerOdczyt = new DeviceListDriver.DeviceFileDriver(_Log, _AktualnaOperacja, _TypInterface, _Parameters);
            _DeviceControllerOdczyt.ReadAll(Urzadzenia, _DeviceList);



            this._CommunicationErrorMessage = "Parametry odczytane: ";
            ShowUserInfoAdd(this._CommunicationErrorMessage);
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);

            this._CommunicationErrorMessage = "Polecenie: " + _CommunicationMethod.ToString();
            ShowUserInfoAdd(this._CommunicationErrorMessage);
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);

            if (Parametry.Count > 0)
            {
                this._CommunicationErrorMessage = "Parametry dla polecenia: ";
                ShowUserInfoAdd(this._CommunicationErrorMessage);
                _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);
                foreach (var parametr in Parametry)
                {
                    this._CommunicationErrorMessage = "Parametr: " + parametr;
                    ShowUserInfoAdd(this._CommunicationErrorMessage);
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);
                }

            }
            else
            {
                this._CommunicationErrorMessage = "Brak parametrów dla polecenia.";
                ShowUserInfoAdd(this._CommunicationErrorMessage);
                _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);
            }

            this._CommunicationErrorMessage = "Odczytano " + _DeviceList.Count.ToString() + " urządzeń.";
            ShowUserInfoAdd(this._CommunicationErrorMessage);
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", this._CommunicationErrorMessage);

            Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.None;


            if (!Enum.IsDefined(typeof(Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes), _CommunicationMethod))
            {
                throw new Exception("Polecenie: " + _WymaganaOperaca + " nie jest obsługiwane.");
            }
            _TypTmp = _CommunicationMethod;



            // The package list stays empty for a read, but each device thread still gets its own
            // clone of it.
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> pdwTmp = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();



            // One slot per device. A device rejected by the MAC check gets no thread and leaves
            // its slot null.
            _ThreadPool_DoneEvents = new ManualResetEvent[_DeviceList.Count];


            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Odczyt danych z urządzeń.");

            if (_DataInterfaceController == null)
            {
                _DataInterfaceController = new Synenia.Driver.YapDataInterface.YapDataInterfaceController(_Parameters);
            }
            _DataInterfaceController.DaneTyp = this._TypInterface;
            _DataInterfaceController.DanePlik = _AktualnaOperacja;

            int IndexTmpArr = 0;

            // Devices are started in list order, each with its own slot index. The interface
            // controller is passed as the data source and the poll flag is false.
            foreach (var _Dev in _DeviceList)
            {
                DataExportItem(_Dev, IndexTmpArr, _TypTmp, _YapProgresBarLabelUC, pdwTmp, Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Read, this._DataInterfaceController, false);

                IndexTmpArr++;
            }

            // Spins without sleeping until the running-thread counter is back to zero; there is no
            // timeout.
            while (_WatekiIlosc != 0)
            {
            }



            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Odczyt danych z urządzen zakończony.");

            if (System.Diagnostics.Debugger.IsAttached)
            {
                Console.WriteLine("Koniec");
            }


            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Komunikacja zakończona.");
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Kasowanie pliku polecenia.");



            // The request file is deleted only outside a debugger. Under a debugger it stays, so
            // in folder mode the next cycle would process it again.
            if (!System.Diagnostics.Debugger.IsAttached)
                File.Delete(_AktualnaOperacja);

            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Kasowanie pliku polecenia ok.");

            ShowUserInfoAdd("Generowanie logów operacji.");



            // The status log is built from the database device log and handed to LogStatusGeneruj.
            List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus> LogObj = _GetDeviceLogList();
            _DataInterfaceController.LogStatusGeneruj(LogObj);



            ShowUserInfoAdd("Zakończone.");
            if (_extendedDataController != null)
            {
                _extendedDataController = null;
            }
        }

        /// <summary>
        /// zapis danych
        /// </summary>
        private void DataImport()
        {

            // Handles a data file. It imports the file through the data interface controller and
            // sends its main data type to every device through ClearItemData. Depending on the
            // interface and type, it then sends follow-up types, and finally it writes the status
            // log. For SM_ETH and YapNET the follow-ups are sent only when the database device log
            // is still empty after the main send.
            StartUsuwaniaStaryStatusow();

            // Unlike DataExport, this method reuses an existing controller and only resets its
            // type and file.
            if (this._DataInterfaceController == null)
            {
                this._DataInterfaceController = new Synenia.Driver.YapDataInterface.YapDataInterfaceController(_Parameters);
            }
            this._DataInterfaceController.DaneTyp = this._TypInterface;
            this._DataInterfaceController.DanePlik = this._AktualnaOperacja;



            ShowUserInfoAdd("Import danych: " + this._AktualnaOperacja + ".");

            _DataInterfaceController.Import();


            ShowUserInfoAdd("Import zakończony.");

            Application.DoEvents();



            _DataIn = _DataInterfaceController.Dane;

            if (_DataIn.DaneInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH)
            {
                // For SM_ETH, the current file is replaced after Import with the controller's
                // DanePlik, so later logs and newly created controllers use that path.
                this._AktualnaOperacja = _DataInterfaceController.DanePlik;
            }

            // Only the six known interface types pass. Any other value in the imported object
            // throws before any device is contacted.
            switch (_DataIn.DaneInterface)
            {
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.PelroRo_V1:
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                    break;
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    break;
                default:
                    throw new Exception("Nieznany format pliku: " + _DataIn.DaneInterface);

            }






            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _DataOut = _DataIn;
            this._Typ = _DataOut.Type;

            List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus> LogObj = null;

            // A file whose type is Unknown sends nothing to the devices but still gets a status
            // log below.
            if (this._Typ != Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Unknown)
            {
                DeviceOnLineCheck();
                ShowUserInfoAdd("Aktualizacja danych w urządzeniach.");


                Application.DoEvents();
                // The file's main data type goes to every device first.
                ClearItemData(this._Typ);


                switch (_DataIn.DaneInterface)
                {
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.SM_ETH:

                        LogObj = _GetDeviceLogList();
                        // SM_ETH sends PresetKeys after PLU, but only if the main send left no
                        // device log rows.
                        if (LogObj.Count == 0)
                        {
                            switch (this._Typ)
                            {
                                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU:
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PresetKeys);
                                    break;
                            }
                        }
                        break;
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                        LogObj = _GetDeviceLogList();
                        // With an empty device log, YapNET sends KeyboardImages, Advertisement,
                        // SecondName and ShopName after PLU, KeyboardImages after PresetKeys, and
                        // Text after Label. The four PLU follow-ups run back to back, with no log
                        // check between them.
                        if (LogObj.Count == 0)
                        {
                            switch (this._Typ)
                            {
                                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU:
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KeyboardImages);
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Advertisement);
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.SecondName);
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ShopName);
                                    break;
                                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PresetKeys:
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KeyboardImages);
                                    break;
                                case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Label:
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Text);
                                    break;
                            }
                        }
                        break;
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2:
                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        // The Brarito interfaces send the follow-up type without checking the
                        // device log first.
                        switch (this._Typ)
                        {
                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PresetKeys:
                                ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KeyboardImages);
                                break;
                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Label:
                                ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Text);
                                break;
                        }
                        break;

                }

                if (_WyswietlajGUI)
                {
                    // With the GUI on, the window switches back to the message view from the
                    // device view that ClearItemData showed.
                    _UserInfo.ShowUserInfo();
                }

                ShowUserInfoAdd("Aktualizacja zakończona.");
            }




            ShowUserInfoAdd("Generowanie logów operacji.");



            LogObj = _GetDeviceLogList();
            _DataInterfaceController.LogStatusGeneruj(LogObj);



            ShowUserInfoAdd("Zakończone.");
            if (_extendedDataController != null)
            {
                _extendedDataController = null;
            }


        }

        /// <summary>
        /// przygotowanie danych i uruchomienie komunikacji z urządzeniem w osobnym wątku
        /// </summary>
        private void DataExportItem(
            IYapDeviceTmp YapDeviceTmp,
            int IndexTemp,
            Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes Function,
            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _YapProgresBarLabelUC,
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataPackageIn,
            Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes _CommunicationMode,
            object DataSourceTemp,
            bool FunctionPolleyde)
        {

            // Prepares one device's transfer and starts it on a background thread. The thread gets
            // the device, its slot index, the device file type, a progress bar, its own clone of
            // the package, the mode, the data source and the poll flag. When the license limits
            // MAC addresses, Ethernet and TCP devices are first checked against the licensed list;
            // a device that fails gets no event and no thread.
            IYapDeviceTmp _YapDeviceTmp = YapDeviceTmp;

            Synenia.YapTools.YapToolsController _YapToolsController = new Synenia.YapTools.YapToolsController();
            Synenia.YapTools.NET.IYapNetKontroler _Network = _YapToolsController.NetKontroler();
            string _MACAddresTmp = string.Empty;


            if (_YapLicence == null)
            {
                _YapLicence = Synenia.License.YapLicencjaKontroler.Licencja.LicencjaDane;
            }


            // Only Ethernet and TCP devices are checked; devices on other connection types always
            // pass.
            if (_YapLicence.CzyOgraniczenieYapMAC)
            {

                if ((_YapDeviceTmp.Interface == Synenia.Driver.YapDevice.Enums.YapDeviceConnectionTypes.Ethernet)
                    || (_YapDeviceTmp.Interface == Synenia.Driver.YapDevice.Enums.YapDeviceConnectionTypes.TCP))
                {

                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Szukanie MAC dla IP: " + _YapDeviceTmp.Address);

                    // The MAC is resolved from the device's IP address. Null means it could not be
                    // found, which the message below also attributes to a switched-off device.
                    _MACAddresTmp = _Network.GetMacAddress(_YapDeviceTmp.Address);

                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _AktualnaOperacja, "", "", "Odczytany MAC dla IP: " + _MACAddresTmp);

                    string _LocalErrorInfoTmp = "";

                    if (_MACAddresTmp == null)
                    {
                        _LocalErrorInfoTmp = _LocalErrorInfoTmp + "Brak możliwości sprawdzenia adresu MAC urządzenia " +
                        "(IP:" + _YapDeviceTmp.Address + ") lub urządzenie wyłączone.";

                        _DziennikZdarzen.DodajBlad(_LocalErrorInfoTmp);
                        _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", _LocalErrorInfoTmp);

                        // The rejection is recorded with code 999 and the device is skipped. Its
                        // done-event slot stays null, so the wait loop ignores it, and the thread
                        // counter is not raised.
                        _LogDB.LogUrzadzenieDodaj(DateTime.Now, "", "", _Parameters.ARGS[1], (int)this._WymaganaOperaca, 0, 0, 0, 999, _LocalErrorInfoTmp, -1);
                        return;
                    }


                    if (_YapLicence.OgraniczenieYapMACLista.IndexOf(_MACAddresTmp) == -1)
                    {
                        _LocalErrorInfoTmp = _LocalErrorInfoTmp + "Brak adresu MAC urządzenia w aktualnej licencji: " + _MACAddresTmp + " " +
                        "(IP:" + _YapDeviceTmp.Address + ") ";

                        _DziennikZdarzen.DodajBlad(_LocalErrorInfoTmp);
                        _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", _LocalErrorInfoTmp);

                        _LogDB.LogUrzadzenieDodaj(DateTime.Now, "", "", _Parameters.ARGS[1], (int)this._WymaganaOperaca, 0, 0, 0, 999, _LocalErrorInfoTmp, -1);
                        return;
                    }
                }
            }


            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _YapProgresBarLabelUCTmp = _YapProgresBarLabelUC;

            // The event is created unsignalled before the thread starts, so the wait loop in
            // ClearItemData treats the device as busy until the event is set.
            _ThreadPool_DoneEvents[IndexTemp] = new ManualResetEvent(false);


            if (_WyswietlajGUI)
            {
                if (_YapProgresBarLabelUCTmp == null)
                {
                    _YapProgresBarLabelUCTmp = this.AppendProgressBar();
                }
            }

            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Start klonowania danych.");


            // Every package item is deep-cloned, so each device thread works on its own copy. The
            // caller can then clear or refill DataPackageIn for the next device at once, which
            // ClearItemData does.
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataPackageInTmp = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();
            foreach (var element in DataPackageIn)
            {
                DataPackageInTmp.Add((Synenia.Driver.YapDigiFiles.YapDigiAbstractFile)Synenia.YapTools.YapObjectCloneController.Clone(element));
            }

            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Koniec klonowania danych.");


            // Background threads do not keep the process alive, so the callers' wait loops keep
            // the run going until the transfers finish.
            System.Threading.Thread _Watek = new Thread(new ParameterizedThreadStart(_DataExportItemThread));
            _Watek.IsBackground = true;
            // The object array is the thread's only argument, so its element order must match what
            // _DataExportItemThread reads.
            _Watek.Start(new Object[] { YapDeviceTmp, IndexTemp, Function, _YapProgresBarLabelUCTmp, DataPackageInTmp, _CommunicationMode, DataSourceTemp, FunctionPolleyde });


            // The counter is raised only after Start. DataExport, and ClearItemData when queueing
            // is on, wait on it.
            Interlocked.Increment(ref _WatekiIlosc);
        }


        /// <summary>
        /// wysyłanie danych do urządzeń
        /// </summary>
        private void ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes DataType)
        {
            // Sends one data type from _DataIn to every device of the file and waits for the
            // transfers. WriteProcedura rebuilds the device list from the file, the list is
            // checked against the licensed device count, and each device gets a progress bar.
            // Then, for each online device, WriteData builds that device's package and
            // DataExportItem starts its thread. ConfigPrams and Traceability instead call this
            // method again for each sub-type and return.
            bool _Poll = false;

            _DeviceList.Clear();

            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> _DataPackageInTmp = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();

            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _YapProgresBarLabelUC;
            List<Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC> _YapProgresBarLabelUCList;
            Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes _TypTmp;
            int IndexTmpArr;
            long _CzasOstatniegoLogu;
            bool _WatkiZakonczone;

            // With the GUI on, the device view is shown and given about one second, ten 100 ms
            // pauses, to draw before sending starts.
            if (_WyswietlajGUI)
            {
                _UserInfo.ShowDevice();
                _UserInfo.ClearProgressBar();
                Application.DoEvents();

                for (int Counter = 0; Counter < 10; Counter++)
                {
                    Thread.Sleep(100);
                }
            }

            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "###########################");

            // A file without its own command takes the requested action that Execute parsed.
            if (_DataIn.Polecenie == Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Unknown)
            {
                _DataIn.Polecenie = this._WymaganaOperaca;
            }

            // No single device is passed. The driver fills _DeviceList, cleared above, with the
            // devices for this file, and everything below depends on that list.
            WriteProcedura(null, _DataIn, _DeviceList);

            if (_YapLicence == null)
            {
                _YapLicence = Synenia.License.YapLicencjaKontroler.Licencja.LicencjaDane;
            }

            // When the license limits the device count, a file naming more devices than allowed
            // sends nothing at all. For a limit of 3 and 4 devices, the error is logged with code
            // 999 and the method returns before any thread starts.
            if (_YapLicence.CzyOgraniczenieYapUrzadzeniaIlosc)
            {
                string _LocalErrorInfoTmp = string.Empty;

                if (_DeviceList.Count > _YapLicence.OgraniczenieYapUrzadzeniaIlosc)
                {
                    _LocalErrorInfoTmp += "Ilość urządzeń większa od ilości zawartej w aktualnej licencji.";

                    _DziennikZdarzen.DodajBlad(_LocalErrorInfoTmp);
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _AktualnaOperacja, "", "", _LocalErrorInfoTmp);

                    _LogDB.LogUrzadzenieDodaj(DateTime.Now, "", "", _Parameters.ARGS[1], (int)this._WymaganaOperaca, 0, 0, 0, 999, _LocalErrorInfoTmp, -1);
                    return;
                }
            }

            // A new array replaces the one from any earlier call, including an outer call of this
            // same method.
            _ThreadPool_DoneEvents = new ManualResetEvent[_DeviceList.Count];

            _YapProgresBarLabelUC = null;
            _YapProgresBarLabelUCList = new List<Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC>();

            // Every device gets a bar labelled with its name, whether online or not. Without the
            // GUI the bars exist but are never attached.
            foreach (IYapDeviceTmp _Dev in _DeviceList)
            {
                Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _ProgressBarTmp = this.AppendProgressBar();
                _ProgressBarTmp.LabelInfo = _Dev.Name;
                Application.DoEvents();
                _YapProgresBarLabelUCList.Add(_ProgressBarTmp);
            }

            Application.DoEvents();

            _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.None;
            _DataPackageInTmp.Clear();

            Application.DoEvents();

            // Chooses the name-matching branches below. On the Brarito_ types, a device gets
            // keyboard, image, label or text data only when the current file is that device's own
            // file.
            bool _InterfejsBrarito = (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1)
                || (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V2)
                || (_TypInterface == Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1);

            IndexTmpArr = 0;

            foreach (IYapDeviceTmp _Dev in _DeviceList)
            {
                // Each device's stored status is deleted, and the messages and package left from
                // the previous device are cleared, before this device is handled.
                _LogDB.StatusUrzadzenieSkasuj(_Dev.Address);
                _UzytkownikInfo.Clear();
                _DataPackageInTmp.Clear();

                if (_Dev.OnLine)
                {
                    // Enum.IsDefined rejects numeric values that have no member. Such a value
                    // sends nothing to any device and writes no message.
                    if (Enum.IsDefined(typeof(Synenia.Driver.YapDataInterface.Enums.YapDataTypes), DataType))
                    {
                        Synenia.Driver.YapDataInterface.Enums.YapDataTypes _TypDanych = DataType;

                        // Only an Unknown type is replaced. Nested calls therefore keep the type
                        // their caller set on _DataIn, while the DataType argument decides the
                        // branch.
                        if (_DataIn.Type == Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Unknown)
                        {
                            _DataIn.Type = _TypDanych;
                        }

                        List<Synenia.Driver.YapDataInterface.DataObjects.LogStatus.IYapLogStatus> LogObj = null;

                        switch (_TypDanych)
                        {
                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU:
                                // Each sending branch follows this pattern. WriteData fills
                                // _DataPackageInTmp for this device, _TypTmp names the device file
                                // type, and CheckUserInfoError reports and clears any messages the
                                // build produced.
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Plu;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych towarów.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLUTexts:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.CharactersText;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych tekstów dla PLU.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PresetKeys:
                                if (!_InterfejsBrarito)
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Keyboard;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych klawiszy funcyjnych.");
                                }
                                else
                                {
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Keyboard;
                                    // On the Brarito path the processed file name, for example
                                    // LAB_1.LAST, becomes LAB_1.XML by this Replace. It can only
                                    // match the device's upper-cased file name because Process
                                    // renamed the file to upper-case .LAST first. Changing that
                                    // rename breaks every Brarito keyboard, label and image match
                                    // below.
                                    string _PlikDanych = System.IO.Path.GetFileName(_AktualnaOperacja).Replace("LAST", "XML").ToUpper();
                                    string _PlikKlawiatury = System.IO.Path.GetFileName(_Dev.KeyboardFilename).ToUpper();
                                    // The device's keyboard file also matches in three numbered
                                    // forms, each with the data file's extension. For
                                    // KeyboardFilename kyb.xml the accepted names are KYB.XML,
                                    // KYB_1.XML, KYB_2.XML and KYB_3.XML, so a current file
                                    // KYB_2.LAST, which becomes KYB_2.XML, is sent.
                                    string _PlikKlawiatury1 = System.IO.Path.GetFileNameWithoutExtension(_PlikKlawiatury) + "_1" + System.IO.Path.GetExtension(_PlikDanych);
                                    string _PlikKlawiatury2 = System.IO.Path.GetFileNameWithoutExtension(_PlikKlawiatury) + "_2" + System.IO.Path.GetExtension(_PlikDanych);
                                    string _PlikKlawiatury3 = System.IO.Path.GetFileNameWithoutExtension(_PlikKlawiatury) + "_3" + System.IO.Path.GetExtension(_PlikDanych);

                                    if ((_PlikKlawiatury == _PlikDanych) || (_PlikKlawiatury1 == _PlikDanych) || (_PlikKlawiatury2 == _PlikDanych) || (_PlikKlawiatury3 == _PlikDanych))
                                    {
                                        WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                        CheckUserInfoError();
                                        ShowUserInfoAdd("Aktualizacja danych klawiszy funcyjnych.");
                                    }
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KeyboardImages:
                                if (!_InterfejsBrarito)
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.KeyboardImages;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych klawiszy funcyjnych.");
                                }
                                else
                                {
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.KeyboardImages;
                                    // Keyboard images match only the keyboard file name itself,
                                    // not the numbered forms.
                                    string _PlikDanych = System.IO.Path.GetFileName(_AktualnaOperacja).Replace("LAST", "XML").ToUpper();
                                    string _PlikKlawiatury = System.IO.Path.GetFileName(_Dev.KeyboardFilename).ToUpper();

                                    if (_PlikKlawiatury == _PlikDanych)
                                    {
                                        WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                        CheckUserInfoError();
                                        ShowUserInfoAdd("Aktualizacja danych klawiszy funcyjnych - obrazki.");
                                    }
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Label:
                                if (!_InterfejsBrarito)
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Labels;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych etykiet.");
                                }
                                else
                                {
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Labels;
                                    string _PlikDanych = System.IO.Path.GetFileName(_AktualnaOperacja).Replace("LAST", "XML").ToUpper();
                                    // Labels match when the device's label file name equals the
                                    // current file name after the LAST-to-XML swap and
                                    // upper-casing.
                                    string _PlikEtykiety = System.IO.Path.GetFileName(_Dev.LabelFilename).ToUpper();

                                    if (_PlikEtykiety == _PlikDanych)
                                    {
                                        WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                        CheckUserInfoError();
                                        ShowUserInfoAdd("Aktualizacja danych etykiet.");
                                    }
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Text:
                                if (!_InterfejsBrarito)
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.CharactersText;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych tekstów.");
                                }
                                else
                                {
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.CharactersText;
                                    // This comparison uses the file names as they are, with no
                                    // LAST-to-XML swap and no upper-casing. The device's label
                                    // file name must therefore equal the current .LAST name
                                    // exactly, letter case included.
                                    string _PlikDanych = System.IO.Path.GetFileName(_AktualnaOperacja);

                                    if (System.IO.Path.GetFileName(_Dev.LabelFilename) == _PlikDanych)
                                    {
                                        WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                        CheckUserInfoError();
                                        ShowUserInfoAdd("Aktualizacja danych etykiet - teksty.");
                                    }
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ConfigPrams:
                                // ConfigPrams sends two types through nested calls: ShopName
                                // first, then DateTime only if the device log is still empty. Each
                                // nested call reloads _DeviceList and covers all devices. This
                                // case therefore returns instead of continuing the outer device
                                // loop, whose list the nested call has cleared and refilled, and
                                // the outer wait loop is skipped too.
                                _DataIn.Type = Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ShopName;
                                try
                                {
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ShopName);
                                }
                                catch (System.Exception Wyjatek)
                                {
                                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Bład wysyłania nazwy sklepu: " + Wyjatek.Message + ".");
                                }

                                // A non-empty device log after the shop name stops the chain
                                // before the date and time are sent.
                                LogObj = _GetDeviceLogList();
                                if (LogObj.Count > 0)
                                {
                                    return;
                                }

                                _DataIn.Type = Synenia.Driver.YapDataInterface.Enums.YapDataTypes.DateTime;
                                try
                                {
                                    ClearItemData(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.DateTime);
                                }
                                catch (System.Exception Wyjatek)
                                {
                                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Bład wysyłania danych systemowych: " + Wyjatek.Message + ".");
                                }

                                LogObj = _GetDeviceLogList();
                                return;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.ShopName:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.StoreName;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych nazwy sklepu.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Passwords:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Passwords;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych haseł.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.DateTime:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.DateTime;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych daty i czasu.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Traceability:
                                LogObj = null;

                                // Eight origin types are sent in this order, with matching
                                // descriptions at the same index in the array below. Both arrays
                                // must keep the same length and order.
                                Synenia.Driver.YapDataInterface.Enums.YapDataTypes[] _PochodzenieTypy = new Synenia.Driver.YapDataInterface.Enums.YapDataTypes[]
                                {
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Kraje,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.MiejscaRozbioru,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.MiejscaUboju,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Gatunek,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KategoriaPochodzenia,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Rasa,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.TypPochodzenia,
                                    Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PochodzenieDaneIdentyfikacji
                                };

                                string[] _PochodzenieOpisy = new string[]
                                {
                                    "kraje",
                                    "miejsca rozbioru",
                                    "miejsca uboju",
                                    "gatunek",
                                    "kategoria pochodzenia",
                                    "rasa",
                                    "typ pochodzenia",
                                    "dane identyfikacji"
                                };

                                for (int Lp = 0; Lp < _PochodzenieTypy.Length; Lp++)
                                {
                                    _DataIn.Type = _PochodzenieTypy[Lp];
                                    try
                                    {
                                        ClearItemData(_DataIn.Type);
                                    }
                                    catch (System.Exception Wyjatek)
                                    {
                                        _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Bład wysyłania danych pochodzenia: " + _PochodzenieOpisy[Lp] + ": " + Wyjatek.Message + ".");
                                    }

                                    // After each type except the last, a non-empty device log
                                    // stops the chain. If the third type, MiejscaUboju, leaves a
                                    // row, Gatunek and the types after it are not sent. Like
                                    // ConfigPrams, this case returns instead of continuing the
                                    // outer device loop.
                                    if (Lp < _PochodzenieTypy.Length - 1)
                                    {
                                        LogObj = _GetDeviceLogList();
                                        if (LogObj.Count > 0)
                                        {
                                            return;
                                        }
                                    }
                                }
                                return;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Kraje:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementCountryDescription;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: kraje.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.MiejscaRozbioru:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementPlaceOfCuttingDescription;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: miejsca rozbioru.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.MiejscaUboju:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementPlaceOfSlaughterDescription;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: miejsca uboju.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Rasa:
                                // The device type named in this test gets no race, origin
                                // category, species or origin type data. Its package stays empty,
                                // and the device is logged as having nothing to send.
                                if (_Dev.YapDevice.DeviceType != "DPS3600")
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementRaceDescription;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: rasa.");
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.KategoriaPochodzenia:
                                if (_Dev.YapDevice.DeviceType != "DPS3600")
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementTypeDescription;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: kategoria pochodzenia.");
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Gatunek:
                                if (_Dev.YapDevice.DeviceType != "DPS3600")
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementSpecieDescription;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: gatunek.");
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.TypPochodzenia:
                                if (_Dev.YapDevice.DeviceType != "DPS3600")
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementOriginTypeDescription;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: typ pochodzenia.");
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PochodzenieDaneIdentyfikacji:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PluragreementCode;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych o pochodzeniu: dane identyfikacji.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PlayList:
                                // For Brarito_DigiScales_V1 and Brarito_InScalesInSklad_V1, a
                                // playlist goes only to the device whose DeviceID matches the
                                // playlist's. Every other interface, Brarito_DigiScales_V2
                                // included, sends it to all online devices.
                                if ((_TypInterface != Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1) && (_TypInterface != Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1))
                                {
                                    WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PlayList;
                                    CheckUserInfoError();
                                    ShowUserInfoAdd("Aktualizacja danych playlist.");
                                }
                                else
                                {
                                    _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PlayList;
                                    if (((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)_DataIn).PlayList.DeviceID == _Dev.DeviceID)
                                    {
                                        WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                        CheckUserInfoError();
                                        ShowUserInfoAdd("Aktualizacja danych playlist.");
                                    }
                                }
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.AiCode:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.AiCode;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych AiCode.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.BarcodeFormat:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.BarcodeFormat;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych BarcodeFormat.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.FlexiBarcode:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.FlexiBarcode;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych FlexiBarcode.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Clear:
                                // Clear builds no package; _Poll makes the device thread start
                                // with an empty package. Only PLU clearing is supported, and only
                                // for YapNET, Brarito_DigiScales_V1 and
                                // Brarito_InScalesInSklad_V1; anything else throws.
                                _Poll = true;

                                switch (_DataIn.DaneInterface)
                                {
                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
                                        if (((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)_DataIn).ClearDataType == Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU)
                                        {
                                            _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Plu;
                                        }
                                        else
                                        {
                                            throw new System.Exception("Dany typ danych nie jest przygotowany do kasowania: " + ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)_DataIn).ClearDataType.ToString());
                                        }
                                        break;

                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_DigiScales_V1:
                                    case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito_InScalesInSklad_V1:
                                        if (((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)_DataIn).ClearDataType == Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PLU)
                                        {
                                            _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Plu;
                                        }
                                        else
                                        {
                                            throw new System.Exception("Dany typ danych nie jest przygotowany do kasowania: " + ((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)_DataIn).ClearDataType.ToString());
                                        }
                                        break;

                                    default:
                                        throw new System.Exception("Nieznany typ interfejsu: " + _DataIn.DaneInterface.ToString());
                                }

                                CheckUserInfoError();
                                ShowUserInfoAdd("Kasowanie danych z urządzenia.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.Advertisement:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Message;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych komunikatów reklamowyh.");
                                break;

                            case Synenia.Driver.YapDataInterface.Enums.YapDataTypes.SecondName:
                                WriteData(_TypDanych, _DataPackageInTmp, _DataIn, _Dev);
                                _TypTmp = Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.AdditionalCommodityText;
                                CheckUserInfoError();
                                ShowUserInfoAdd("Aktualizacja danych dodatkowych drugich nazw towaru.");
                                break;

                            default:
                                throw new Exception("Nieznany typ danych: " + DataType.ToString());
                        }

                        // A device is started only when it has a package or is being cleared.
                        // Started devices take event slots and progress bars in start order
                        // through IndexTmpArr, while the offline branch below picks a bar by the
                        // device's position in _DeviceList.
                        if (_Poll || _DataPackageInTmp.Count != 0)
                        {
                            DataExportItem(_Dev, IndexTmpArr, _TypTmp, _YapProgresBarLabelUCList[IndexTmpArr], _DataPackageInTmp, Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Write, null, _Poll);

                            IndexTmpArr++;

                            // With queueing on, each device's transfer must finish before the next
                            // device is prepared, so devices are served one at a time.
                            if (_Parameters.KomunikacjaKolejkaStatus)
                            {
                                while (_WatekiIlosc != 0)
                                {
                                }
                            }
                        }
                        else
                        {
                            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, _Dev.Address, _Dev.Name, "Brak danych do wysłania.");
                        }
                    }
                }
                else
                {
                    // Offline devices get no package and no thread. A warning is written and their
                    // status is deleted, with a two-second pause when the GUI shows the label.
                    string InfoTmp = "";
                    InfoTmp = "";
                    InfoTmp = InfoTmp + "Urządzenie: " + _Dev.Name + ": Offline.";

                    if (_WyswietlajGUI)
                    {
                        _YapProgresBarLabelUC = _YapProgresBarLabelUCList[_DeviceList.IndexOf(_Dev)];
                        _YapProgresBarLabelUC.LabelInfo = InfoTmp;
                        Thread.Sleep(2000);
                    }

                    _DziennikZdarzen.DodajUwage(InfoTmp);
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", _Dev.Id, _Dev.Name, InfoTmp);

                    _LogDB.StatusUrzadzenieSkasuj(_Dev.Address);

                    InfoTmp = "";
                    InfoTmp = InfoTmp + "Skasowano status urządzenia OffLine: " + _Dev.Name + ".";
                    _DziennikZdarzen.DodajUwage(InfoTmp);
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", _Dev.Id, _Dev.Name, InfoTmp);
                }
            }

            // Milliseconds taken from DateTime ticks, which are 100 ns each and so are divided by
            // 10000. Only differences between two such values are used.
            _CzasOstatniegoLogu = DateTime.Now.Ticks / 10000L;
            _WatkiZakonczone = true;

            // Waits for all started transfers. Each pass waits up to 250 ms on each non-null event
            // while pumping window messages, and the loop ends after a pass in which every event
            // was set. When no event was created, for example because every device was offline,
            // one pass ends the loop. The thread count is logged at most about every five seconds.
            do
            {
                string InfoWatki = "";
                long _CzasAktualny = DateTime.Now.Ticks / 10000L;
                _WatkiZakonczone = true;
                bool _WatekZakonczony = true;

                try
                {
                    foreach (ManualResetEvent _DoneEvent in _ThreadPool_DoneEvents)
                    {
                        Application.DoEvents();

                        if (_DoneEvent != null)
                        {
                            _WatekZakonczony = _DoneEvent.WaitOne(TimeSpan.FromMilliseconds(250));
                            if (!_WatekZakonczony)
                            {
                                _WatkiZakonczone = false;
                            }
                        }
                    }
                }
                catch (System.Exception Wyjatek)
                {
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", Wyjatek.Message);
                }

                if (_CzasAktualny - _CzasOstatniegoLogu > 5000L)
                {
                    _CzasOstatniegoLogu = _CzasAktualny;
                    InfoWatki = "Ilość wątków: " + _WatekiIlosc.ToString() + ".";
                    _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", InfoWatki);
                }
            } while (!_WatkiZakonczone);

            // A final message pump and a two-second pause come before the end of communication is
            // logged.
            Application.DoEvents();
            Thread.Sleep(2000);

            if (System.Diagnostics.Debugger.IsAttached)
            {
                Console.WriteLine("Koniec");
            }
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, "", "", "Komunikacja zakończona.");
        }


        /// <summary>
        /// Removes from every item of the package the commodity texts, ingredients and special
        /// messages whose text is empty or only spaces; other whitespace, such as tabs, counts as
        /// content. Every item is cast to YapDigiPLUFile, so any other item type throws
        /// InvalidCastException. The lists are changed in place and the same package is returned.
        /// </summary>
        private List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> UsunPusteTeksty(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataPackage)
        {

            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString _CommodityTextsTemp;

            //czyszczenie pustych tekstów
            foreach (var element in DataPackage)
            {
                Synenia.Driver.YapDigiFiles.YapDigiPLUFile YapPluClss = (Synenia.Driver.YapDigiFiles.YapDigiPLUFile)element;

                // Walking each list backwards keeps the positions of entries not yet visited valid
                // while entries are removed.
                for (int Lp = YapPluClss.CommodityTexts.Count - 1; Lp >= 0; Lp--)
                {
                    _CommodityTextsTemp = YapPluClss.CommodityTexts[Lp];
                    if (_CommodityTextsTemp.Text.Replace(" ", "") == "")
                        YapPluClss.CommodityTexts.Remove(_CommodityTextsTemp);
                }

                for (int Lp = YapPluClss.Ingredients.Count - 1; Lp >= 0; Lp--)
                {
                    _CommodityTextsTemp = YapPluClss.Ingredients[Lp];
                    if (_CommodityTextsTemp.Text.Replace(" ", "") == "")
                        YapPluClss.Ingredients.Remove(_CommodityTextsTemp);
                }

                for (int Lp = YapPluClss.SpecialMessages.Count - 1; Lp >= 0; Lp--)
                {
                    _CommodityTextsTemp = YapPluClss.SpecialMessages[Lp];
                    if (_CommodityTextsTemp.Text.Replace(" ", "") == "")
                        YapPluClss.SpecialMessages.Remove(_CommodityTextsTemp);
                }
            }

            return DataPackage;

        }


        /// <summary>
        /// klonowanie obiektu
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        private object _DeepClone(object Source)
        {
            // Copies an object graph by serializing it with BinaryFormatter into memory and
            // reading it back. Every type in the graph must be marked serializable, or Serialize
            // throws SerializationException.
            object _Dest = Source;

            using (MemoryStream stream = new MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                formatter.Serialize(stream, Source);
                stream.Position = 0;
                _Dest = formatter.Deserialize(stream);
            }

            return _Dest;
        }

        /// <summary>
        /// wstawianie danych do obiektu docelowego
        /// </summary>
        /// <param name="InData"></param>
        /// <param name="OutObj"></param>
        private void AppendToDataObj(Hashtable InData, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile OutObj, IYapDeviceTmp Device)
        {
            // Passes InData into the output object. It makes sure the data-file processor exists,
            // removes corrupted records from each list in InData, and then lets the processor read
            // the cleaned data for the output object's type.
            Hashtable _InDataTmp = InData;
            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _OutObjTmp = OutObj;
            IYapDeviceTmp _DeviceTmp = Device;

            Synenia.Driver.YapDataInterface.Enums.YapDataTypes _Type = _OutObjTmp.Type;

            ExtendedDataControllerCheckGenerate();

            // Corrupted records are removed before the processor sees the data, so they never
            // reach the output object.
            UsunUszkodzoneRekordy(_InDataTmp, _OutObjTmp, _DeviceTmp);

            _extendedDataController.ReadByDataType(_Type, _InDataTmp, _OutObjTmp);
        }

        /// <summary>
        /// kasowanie uszkodzonych rekordów z odczytanych danych
        /// </summary>
        private void UsunUszkodzoneRekordy(Hashtable InData, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile OutObj, IYapDeviceTmp Device)
        {
            // Each key of InData must be a YapDataTypes value and each value a list of records.
            // Every record flagged IsCorrupted is logged as a warning with its number, type and
            // reason, and then removed from its list. Any exception, such as a key of another
            // type, is logged with its inner message and not rethrown, so the caller goes on with
            // whatever was cleaned so far.
            Hashtable _InDataTmp = InData;
            IYapDeviceTmp _DeviceTmp = Device;

            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> _ListIn = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> _CorruptedList = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();

            try
            {
                foreach (Synenia.Driver.YapDataInterface.Enums.YapDataTypes _TypKlucz in _InDataTmp.Keys)
                {
                    _ListIn = (List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>)_InDataTmp[_TypKlucz];

                    if (_ListIn != null)
                    {
                        foreach (Synenia.Driver.YapDigiFiles.YapDigiAbstractFile _Record in _ListIn)
                        {
                            if (_Record.IsCorrupted)
                            {
                                string InfoTmp = "Błędny rekord odczytanych danych: (Record: " + _Record.RecordNumber.ToString() + ")(Typ: " + _Record.GetType().ToString() + "): " + _Record.CorruptedInfo;
                                this._Log.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", _DeviceTmp.Name, _DeviceTmp.Address, InfoTmp);
                                // Records are collected first and removed after the scan, because
                                // removing from a List during foreach throws
                                // InvalidOperationException.
                                _CorruptedList.Add(_Record);
                            }
                        }

                        // _CorruptedList is not reset between keys, so records from earlier lists
                        // are tried again here. List.Remove simply returns false for a record that
                        // is not in the list.
                        foreach (Synenia.Driver.YapDigiFiles.YapDigiAbstractFile _RecordToRemove in _CorruptedList)
                        {
                            _ListIn.Remove(_RecordToRemove);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                this._Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", _DeviceTmp.Name, _DeviceTmp.Address, "Błąd kasowania uszkodzonych rekordów: " + e.Message);

                if (e.InnerException != null)
                {
                    this._Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", _DeviceTmp.Name, _DeviceTmp.Address, "Błąd kasowania uszkodzonych rekordów (i) : " + e.InnerException.Message);
                }
            }
        }

        /// <summary>
        /// zapis danych do urządzeń
        /// </summary>
        public int WriteData(
            Synenia.Driver.YapDataInterface.Enums.YapDataTypes Type,
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut,
            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataIn,
            IYapDeviceTmp Device)
        {



            // Builds the package of one data type for one device by asking the data-file
            // processor, created here on first use, to fill DataListOut from DataIn. It returns
            // the processor's result and logs how many records the list holds afterwards.
            int _Return = 0;


            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOutTemp = DataListOut;
            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _DataIn = DataIn;
            IYapDeviceTmp _DeviceTemp = Device;
            Synenia.Driver.YapDataInterface.Enums.YapDataTypes _Type = Type;


            ExtendedDataControllerCheckGenerate();
            _Return = _extendedDataController.WriteByDataType(_Type, DataListOutTemp, _DataIn, _DeviceTemp);


            // The count covers DataListOut as the caller passed it, so it includes anything
            // already in that list. ClearItemData clears the list for each device first.
            _Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._AktualnaOperacja, Device.Address, Device.Name, "Ilość rekordów do zapisu: " + DataListOut.Count.ToString());

            return _Return;
        }





        /// <summary>
        /// import danych
        /// </summary>
        private void ImportProcedura()
        {
            // Creates the device-file driver on first use with the current file and the interface
            // of _DataIn, which must already be set. Later calls keep the first driver.
            if (_DeviceController == null)
            {
                _DeviceController = new DeviceListDriver.DeviceFileDriver(_Log, _AktualnaOperacja, _DataIn.DaneInterface, _Parameters);
            }
        }



        /// <summary>
        /// Reads through the device-file driver, creating the driver first if needed.
        /// </summary>
        private void ReadProcedura(IYapDeviceTmp YapDevice, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile Dane, List<IYapDeviceTmp> NetDevices)
        {
            IYapDeviceTmp _YapDevice = YapDevice;
            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _Dane = Dane;
            List<IYapDeviceTmp> _NetDevices = NetDevices;

            ImportProcedura();
            _DeviceController.Read(_YapDevice, _Dane, _NetDevices);
        }


        /// <summary>
        /// Calls the driver's Write with the data and the device list. ClearItemData passes a null
        /// device and the emptied _DeviceList and relies on this call to fill that list.
        /// </summary>
        private void WriteProcedura(IYapDeviceTmp YapDevice, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile Dane, List<IYapDeviceTmp> NetDevices)
        {
            IYapDeviceTmp _YapDevice = YapDevice;
            Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile _Dane = Dane;
            List<IYapDeviceTmp> _NetDevices = NetDevices;

            ImportProcedura();
            _DeviceController.Write(_YapDevice, _Dane, _NetDevices);
        }


        /// <summary>
        /// Creates the data-file processor only when none exists. It gets the current file path,
        /// the interface type, the shared message list and the parameters, and keeps that path
        /// until DataExport or DataImport drops the instance.
        /// </summary>
        private void ExtendedDataControllerCheckGenerate()
        {
            if (_extendedDataController == null)
            {
                _extendedDataController = new DataFileExchange.DataFileProcessor(_Log, _AktualnaOperacja, _TypInterface, _UzytkownikInfo, _Parameters);
            }
        }
    }
}
