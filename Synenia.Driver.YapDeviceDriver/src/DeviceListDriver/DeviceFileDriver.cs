/*
 * Converts device lists between file data objects of several formats (YapNET, SM_ETH, PelroRo and
 * Brarito) and IYapDeviceTmp configs, each of which wraps a device object made by
 * YapMainDevicesController.GetDevice. The file type given to the constructor picks the format for
 * every later call. Write fills an empty config list from the file object through one loader per
 * format, and ReadAll builds configs from a list of record objects that were already loaded. Read
 * turns one config from a list back into the file object, replacing that object's device list with
 * the single record. Each loader checks the model against the supported model names built in the
 * constructor, checks the address with CheckIP, parses port text with -1 meaning no port, and
 * copies settings onto the device and the config; the first rejected record throws and leaves
 * earlier configs in the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using Synenia.Driver.Devices;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDeviceDriver;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice;
using YapMainDevicesController = Synenia.Driver.YapMainDevicesController;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.YapException;

namespace DeviceListDriver
{   
    /// <summary>
    /// Zapis i odczyt urządzeń z plików
    /// </summary>
    partial class DeviceFileDriver : IYapDeviceController
    {
        #region Zmienne
        /// <summary>
        /// Fixed at construction; it picks the branch in Write, Read and ReadAll, and so decides
        /// which record interface each file object or record is cast to.
        /// </summary>
        YapDataFileTypes _yapDataFileType;
        string _driverName = string.Empty;
        /// <summary>
        /// Used by Write and Read for the progress lines; the loaders themselves log nothing and
        /// report problems only by throwing.
        /// </summary>
        YapLogController _log = null;
        /// <summary>
        /// Stays null until CreateDataInterfaceController runs, which happens only in the two
        /// methods that build file records from a config.
        /// </summary>
        IYapDataInterfaceController _dataInterfaceController = null;
        /// <summary>
        /// Starts as an empty list but is replaced in the constructor, so every model check in this
        /// class runs against the names returned by SupportedDevices.
        /// </summary>
        IList<string> _supportedDevicesList = new List<string>();
        /// <summary>
        /// Kept only to be handed to the data interface controller when it is created lazily.
        /// </summary>
        YapArgs _yapArgs;
        #endregion

        #region Construktor
        /// <summary>
        /// Sterownik zapisu urządzeń
        /// </summary>
        /// <param name="log">Obiekt zapisu logu</param>
        /// <param name="driverName">Nazwa sterownika</param>
        /// <param name="fileType">Typ pliku</param>
        /// <param name="args">Parametry uruchomienia</param>
        public DeviceFileDriver(YapLogController log, string driverName, YapDataFileTypes fileType, YapArgs args)
        {
            _log = log;
            // SupportedDevices runs once here, so an instance keeps the same model list for its
            // whole life; if the manufacturer lookup inside it throws, the constructor throws too.
            _supportedDevicesList = SupportedDevices();
            _driverName = driverName;
            _yapDataFileType = fileType;
            _yapArgs = args;
        }
        #endregion

        #region Prywatne
        /// <summary>
        /// Creates the controller on the first call and reuses it afterwards, so several Read calls
        /// share one instance and Write and ReadAll never create it.
        /// </summary>
        private void CreateDataInterfaceController()
        {
            if (_dataInterfaceController == null)
                _dataInterfaceController = new YapDataInterfaceController(_yapArgs);                    
        }
        #endregion

        #region Public
        /// <summary>
        /// Zapisuje dane z listy Event do pliku
        /// </summary>
        /// <param name="deviceTmp">Dane urządzenia</param>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="deviceTmpList">Lista dla których zrobimy zapis</param>
        public void Write(IYapDeviceTmp deviceTmp, IYapDataObjectFile dataObject, List<IYapDeviceTmp> deviceTmpList)
        {
            List<IYapDeviceTmp> devicesTmp = new List<IYapDeviceTmp>();
            IYapDataObjectFile _dataObject = dataObject;
            YapDataActionTypes _action = dataObject.Polecenie;
            IYapDeviceTmp _eventTmp = deviceTmp;
            List<IYapDeviceTmp> eventList = deviceTmpList;

            // The list is filled only when the caller passes it empty; a list that already holds
            // configs is left unchanged and only the log lines below are written, so a second call
            // with the same list does not load the file again.
            if (eventList.Count == 0)
            { 
                _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Generowanie listy urządzeń.");

                // Each loader casts the file object to its own file interface, so the object
                // passed in must match the file type given to the constructor or the cast throws;
                // the three Brarito variants share one loader.
                switch (_yapDataFileType)
                {
                    case YapDataFileTypes.YapNET:
                        YapNETFor(_dataObject, eventList);
                        break;
                    case YapDataFileTypes.SM_ETH:
                        SM_ETHFor(_dataObject, eventList);
                        break;
                    case YapDataFileTypes.PelroRo_V1:
                        PelroRoFor(_dataObject, eventList);
                        break;
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                        YapLanvovoFor(_dataObject, eventList);
                        break;
                    default:
                        // The first log line has already been written when an unknown file type
                        // throws here.
                        throw new Exception("Nieznany typ danych: " + _yapDataFileType);
                }
            }

            // The count is the size of the list after this call, whether it was just filled from
            // the file or was passed in already filled.
            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Zapisano " + eventList.Count + " urządzeń.");

            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Lista urządzeń wygenerowana.");
        }
        /// <summary>
        /// Odczyt danych z plików
        /// </summary>
        /// <param name="eventTmp">Dane Event do odczytu z </param>
        /// <param name="yapDataObjectFile">Odczytany obiekt pliku</param>
        /// <param name="devicesTmpList">Lista zdarzeń w których Event jest szukany</param>
        public void Read(IYapDeviceTmp eventTmp, IYapDataObjectFile yapDataObjectFile, List<IYapDeviceTmp> devicesTmpList)
        {
            List<IYapDeviceTmp> devicesTmp = new List<IYapDeviceTmp>();
            IYapDataObjectFile _dataObject = yapDataObjectFile;
            YapDataActionTypes _action = yapDataObjectFile.Polecenie;
            IYapDeviceTmp _eventTmp = eventTmp;
            List<IYapDeviceTmp> devicesList = devicesTmpList;

            // The config to write back must be non-null and must be found in the given list by
            // IndexOf; otherwise nothing is logged and the file object is left untouched.
            if (_eventTmp == null || devicesTmpList.IndexOf(_eventTmp) == -1)
                throw new Exception("Błedne dane urządzenia do odczytu danych.");

            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Generowanie listy urządzeń.");

            // Only YapNET, SM_ETH and the two Brarito types can be read back here; any other file
            // type throws.
            switch (_yapDataFileType)
            {
                case YapDataFileTypes.YapNET:
                    YapNETRead(_dataObject, _eventTmp);
                    break;
                // Brarito_DigiScales_V2, which Write can load, is not listed here; like SM_ETH and
                // PelroRo it reaches the default branch and throws.
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    YapLanvovoRead(_dataObject, _eventTmp);
                    break;
                default:
                    throw new Exception("Nieznany typ danych: " + _yapDataFileType);
            }

            // The logged number is the size of the whole list passed in, while the file object now
            // holds just the one record built from the chosen config.
            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Odczytano " + devicesList.Count + " urządzeń.");

            _log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _driverName, "", "", "Lista urządzeń wygenerowana.");
        }
        /// <summary>
        /// Odczytuje wszystkie wspierane model z plik pamięci
        /// </summary>
        /// <param name="dataObjectList">Lista wczytanych obiektów</param>
        /// <param name="devicesTmpList">Lista pomocnicza</param>
        public void ReadAll(List<object> dataObjectList, List<IYapDeviceTmp> devicesTmpList)
        {
            List<object> _devicesList = dataObjectList;
            List<IYapDeviceTmp> _devicesTmpList = devicesTmpList;
            IYapDeviceTmp _deviceTmp;
            YapAbstractDevice _device;
            // Each object is cast to the record interface of the configured file type, so an
            // object of another type throws InvalidCastException; an empty list returns at once
            // without error, even for a file type that the switch would reject.
            foreach (var deviceObj in _devicesList)
            {
                switch (_yapDataFileType)
                {
                    case YapDataFileTypes.YapNET:
                        // The model text from the record must match one of the supported model
                        // names exactly, since IndexOf on a list of strings compares with string
                        // equality.
                        if (_supportedDevicesList.IndexOf(((IYapNETDevice)deviceObj).Model) >= 0)
                        {
                            if (CheckIP(((IYapNETDevice)deviceObj).IP))
                            {
                                int portCom = -1;
                                int ftpDataPortMax = -1;
                                int ftpDataPortMin = -1;


                                // SMFTP, DPS3600, DPS5600 and DPS take their single port from
                                // FTPCommandPort and every other model takes it from TCPPort; for
                                // example a DPS with FTPCommandPort "21" gets 21, and another
                                // model with an empty TCPPort keeps -1. The single | evaluates all
                                // four comparisons and gives the same result as ||.
                                if (((IYapNETDevice)deviceObj).Model == "SMFTP" | ((IYapNETDevice)deviceObj).Model == "DPS3600" | ((IYapNETDevice)deviceObj).Model == "DPS5600" | ((IYapNETDevice)deviceObj).Model == "DPS")
                                {
                                    // Only the empty string counts as no port; any other text goes
                                    // to int.Parse, which throws FormatException when it is not a
                                    // whole number, for example "21a".
                                    if (((IYapNETDevice)deviceObj).FTPCommandPort != "")
                                    { portCom = int.Parse(((IYapNETDevice)deviceObj).FTPCommandPort); }
                                    if (((IYapNETDevice)deviceObj).FTPDataPortMAX != "")
                                    { ftpDataPortMax = int.Parse(((IYapNETDevice)deviceObj).FTPDataPortMAX); }
                                    if (((IYapNETDevice)deviceObj).FTPDataPortMIN != "")
                                    { ftpDataPortMin = int.Parse(((IYapNETDevice)deviceObj).FTPDataPortMIN); }
                                }
                                else // że Sokol
                                { if (((IYapNETDevice)deviceObj).TCPPort != "")
                                    { portCom = int.Parse(((IYapNETDevice)deviceObj).TCPPort); } }

                                // Unlike the loaders, this call passes GetDevice a single port.
                                // The manufacturer text is parsed case-sensitively, so it must
                                // spell the enum member exactly, while the interface is parsed
                                // ignoring case, so "lan" and "LAN" give the same value.
                                _device = YapMainDevicesController.YapMainDevicesController.GetDevice((YapDeviceManufacturers)Enum.Parse(typeof(YapDeviceManufacturers), ((IYapNETDevice)deviceObj).Manufacturer), ((IYapNETDevice)deviceObj).Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapNETDevice)deviceObj).Interface, true), ((IYapNETDevice)deviceObj).IP, portCom);
                                _device.DeviceName = ((IYapNETDevice)deviceObj).Name;
                                _device.Firmware = ((IYapNETDevice)deviceObj).Firmware;

                                // The config wraps the device and repeats its address, model and
                                // name; its Id comes from the record's GUID, its label and
                                // keyboard file names are empty, and OnLine is set to true
                                // whatever the record says.
                                _deviceTmp = new YapDeviceConfig(_device);
                                _deviceTmp.Address = ((IYapNETDevice)deviceObj).IP;
                                _deviceTmp.LabelFilename = "";
                                _deviceTmp.Firmware = ((IYapNETDevice)deviceObj).Firmware;
                                _deviceTmp.GroupList = new List<string>();
                                _deviceTmp.Id = ((IYapNETDevice)deviceObj).GUID;
                                _deviceTmp.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapNETDevice)deviceObj).Interface, true);
                                _deviceTmp.KeyboardFilename = "";
                                _deviceTmp.Model = ((IYapNETDevice)deviceObj).Model;
                                _deviceTmp.Name = ((IYapNETDevice)deviceObj).Name;
                                _deviceTmp.OnLine = true;
                                _deviceTmp.DPI = ((IYapNETDevice)deviceObj).DPI;

                                // The config is added to the parameter list, which is the same
                                // list as _devicesTmpList, so configs added before a later record
                                // throws stay in the caller's list.
                                devicesTmpList.Add(_deviceTmp);
                            }
                            else
                                throw new Exception("Błąd adresu ip dla urządzenia: " + ((IYapNETDevice)deviceObj).Name + ": " + ((IYapNETDevice)deviceObj).IP);
                        }
                        else
                            throw new Exception("Brak obsługi urzadzenia: " + ((IYapNETDevice)deviceObj).Model);
                        break;
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        // In this branch each object must be a Brarito record, and its model is
                        // checked against the same supported names as YapNET records.
                        if (_supportedDevicesList.IndexOf(((IYapLanvovo_Device)deviceObj).Model) >= 0)
                        {
                            if (CheckIP(((IYapLanvovo_Device)deviceObj).Adres))
                            {
                                int portCom = -1;
                                int ftpDataPortMax = -1;
                                int ftpDataPortMin = -1;

                                // The port is chosen by the same rule as in the YapNET branch: the
                                // four FTP models use FTPCommandPort and all others use TCPPort.
                                if (((IYapLanvovo_Device)deviceObj).Model == "SMFTP" | ((IYapLanvovo_Device)deviceObj).Model == "DPS3600" | ((IYapLanvovo_Device)deviceObj).Model == "DPS5600" | ((IYapLanvovo_Device)deviceObj).Model == "DPS")
                                {
                                    if (((IYapLanvovo_Device)deviceObj).FTPCommandPort != "")
                                    { portCom = int.Parse(((IYapLanvovo_Device)deviceObj).FTPCommandPort); }
                                    if (((IYapLanvovo_Device)deviceObj).FTPDataPortMAX != "")
                                    { ftpDataPortMax = int.Parse(((IYapLanvovo_Device)deviceObj).FTPDataPortMAX); }
                                    if (((IYapLanvovo_Device)deviceObj).FTPDataPortMIN != "")
                                    { ftpDataPortMin = int.Parse(((IYapLanvovo_Device)deviceObj).FTPDataPortMIN); }
                                }
                                else // że Sokol
                                {
                                    if (((IYapLanvovo_Device)deviceObj).TCPPort != "")
                                    { portCom = int.Parse(((IYapLanvovo_Device)deviceObj).TCPPort); }
                                }


                                // Brarito devices are always created as Lanvovo, whatever the
                                // file holds.
                                _device = YapMainDevicesController.YapMainDevicesController.GetDevice(YapDeviceManufacturers.Lanvovo, ((IYapLanvovo_Device)deviceObj).Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapLanvovo_Device)deviceObj).Interface.ToString(), true), ((IYapLanvovo_Device)deviceObj).Adres, portCom);
                                // Only the name is set on the device here; in this branch the
                                // record's firmware goes to the config alone.
                                _device.DeviceName = ((IYapLanvovo_Device)deviceObj).Nazwa;

                                _deviceTmp = new YapDeviceConfig(_device);
                                _deviceTmp.Address = ((IYapLanvovo_Device)deviceObj).Adres;
                                _deviceTmp.LabelFilename = "";
                                _deviceTmp.Firmware = ((IYapLanvovo_Device)deviceObj).Firmware;
                                _deviceTmp.GroupList = new List<string>();
                                // Brarito records give no id here, so the id stays empty.
                                _deviceTmp.Id = "";
                                // The record's interface is an enum that is turned into a
                                // connection type by its member name, ignoring case, so a name
                                // with no matching connection type makes Enum.Parse throw.
                                _deviceTmp.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapLanvovo_Device)deviceObj).Interface.ToString(), true);
                                _deviceTmp.KeyboardFilename = "";
                                _deviceTmp.Model = ((IYapLanvovo_Device)deviceObj).Model;
                                _deviceTmp.Name = ((IYapLanvovo_Device)deviceObj).Nazwa;
                                _deviceTmp.OnLine = true;
                                // DPI is fixed at 200 for Brarito devices read this way.
                                _deviceTmp.DPI = 200;

                                devicesTmpList.Add(_deviceTmp);
                            }
                            else
                                throw new Exception("Błąd adresu ip dla urządzenia: " + ((IYapLanvovo_Device)deviceObj).Nazwa + ": " + ((IYapLanvovo_Device)deviceObj).Adres);
                        }
                        else
                            throw new Exception("Brak obsługi urzadzenia: " + ((IYapLanvovo_Device)deviceObj).Model);
                        break;
                    // Only YapNET and Brarito files can be loaded this way; SM_ETH and PelroRo
                    // throw for the first object.
                    default:
                        throw new Exception("Interfejs nie jest obslugiwany.");
                }
            }
        }
        #endregion

        #region Metody 

        #region Sprwadzenia danych
        /// <summary>
        /// Sprawdza poprawność adresu ip
        /// </summary>
        /// <param name="ip">Obiekt IP</param>
        /// <returns>True-OK False-błąd</returns>
        private bool CheckIP(string ip)
        {
            bool _resultOk = false;
            try
            {
                IPAddress _ipObj;
                _resultOk = IPAddress.TryParse(ip, out _ipObj);
            }
            catch (Exception e)
            {
                string _errorMessage = string.Empty;
                _errorMessage += "Błąd przetworzenia adresu IP : " + ip + ": " + YapExceptionController.ExceptionMessageParse(e) + ".";
                throw new Exception(_errorMessage);
            }
            return _resultOk;
        }
        #endregion
        #region Ewentualnie przekazanie nazw obsługiwych urządzeń
        /// <summary>
        /// Przekazuje nazwy obsługiwanych modeli urządzeń
        /// </summary>
        /// <returns>Lista z nazwami modeli obsługiwanych</returns>
        private IList<string> SupportedDevices()
        {
            List<string> _devicesModelsList = new List<string>();
            // The manufacturer comes from parsing the text "Digi", which is case-sensitive and
            // throws ArgumentException if the enum has no such member. Every loader checks against
            // this list, including SM_ETH and PelroRo, which create Lanvovo devices, so the type
            // names those loaders pick must appear here as well.
            List<string> _yapDevicesModelsNameList = YapMainDevicesController.YapMainDevicesController.GetSupportedDeviceTypes((YapDeviceManufacturers)Enum.Parse(typeof(YapDeviceManufacturers), "Digi"));

            // The names are copied into a new list, so the list this method returns is a separate
            // object from the one returned by GetSupportedDeviceTypes.
            foreach (string _device in _yapDevicesModelsNameList)
            {
                _devicesModelsList.Add(_device);
            }

            return _devicesModelsList;
        }

        #endregion

        #region Generacja połączeń

        #region Zapis plików
        /// <summary>
        /// Pętla aplikacji wymaganych w pliku YapNET_
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="eventTmp">Lista do załadowania</param>
        private void YapNETFor(IYapDataObjectFile dataObject, List<IYapDeviceTmp> eventTmp)
        {
            // The file object must be a YapNET file. Clearing first means the caller's list ends
            // up holding only this file's devices, in file order.
            List<IYapNETDevice> _eventsRec = ((IYapNET_File)dataObject).DeviceList;
            List<IYapDeviceTmp> _eventTmpList = eventTmp;
            _eventTmpList.Clear();
            IYapDeviceTmp _eventTmp;
            YapAbstractDevice _device;
            int ftpCommandPort = -1;
            int tcpPort = -1;
            int ftpDataPortMax = -1;
            int ftpDataPortMin = -1;

            // Records are handled in order, and the first one with an unsupported model or an
            // invalid address throws; configs for the records before it stay in the list.
            foreach (IYapNETDevice rec in _eventsRec)
            {
                if (_supportedDevicesList.IndexOf(rec.Model) >= 0)
                {
                    if (CheckIP(rec.IP))
                    {
                        // The port values are reset for each record so that a port parsed for an
                        // earlier record does not carry over to one whose field is empty.
                        ftpCommandPort = -1;
                        tcpPort = -1;
                        ftpDataPortMax = -1;
                        ftpDataPortMin = -1;

                        // Only the empty string means the port is not given and keeps -1; for
                        // example FTPCommandPort "21" with TCPPort "" gives ftpCommandPort 21 and
                        // tcpPort -1.
                        if (rec.FTPCommandPort != "")
                        { ftpCommandPort = int.Parse(rec.FTPCommandPort); }
                        if (rec.TCPPort != "")
                        { tcpPort = int.Parse(rec.TCPPort); }
                        if (rec.FTPDataPortMAX != "")
                        { ftpDataPortMax = int.Parse(rec.FTPDataPortMAX); }
                        if (rec.FTPDataPortMIN != "")
                        { ftpDataPortMin = int.Parse(rec.FTPDataPortMIN); }

                        // GetDevice gets the TCP port and the FTP command port separately, each -1
                        // when the file gives none; the manufacturer must match an enum name
                        // exactly, while the interface ignores case.
                        _device = YapMainDevicesController.YapMainDevicesController.GetDevice((YapDeviceManufacturers)Enum.Parse(typeof(YapDeviceManufacturers), rec.Manufacturer), rec.Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), rec.Interface, true), rec.IP, tcpPort, ftpCommandPort);
                        _device.DeviceName = rec.Name;
                        _device.Firmware = rec.Firmware;

                        // The test uses the type of the created device, not the record's model
                        // text; only SM51002 gets PQI mode switched on here, and other models keep
                        // what GetDevice set.
                        if (_device.DeviceType == "SM51002")
                        {
                            _device.PqiMode = true;
                        }
                        // The active-mode data ports are set only when the file gives them (not
                        // -1), and the address and URL only when they are not empty; otherwise the
                        // device keeps its own values. The auto-mode flag is always copied.
                        if(ftpDataPortMax!=-1)
                        {_device.FtpActiveModeMaxPort =  ftpDataPortMax;}
                        if(ftpDataPortMin!=-1)
                        { _device.FtpActiveModeMinPort = ftpDataPortMin;}
                        _device.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;
                        if(rec.FtpActiveModeIPAddress!="")
                        {_device.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;}
                        if(rec.FtpActiveModeGetExternalIPAddressUrl!="")
                        {_device.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl;}
                        
                        
                        // The config keeps the raw port text from the record rather than the
                        // parsed numbers, so the record built back from this config in YapNETRead
                        // carries the same text.
                        _eventTmp = new YapDeviceConfig(_device);
                        _eventTmp.Address = rec.IP;
                        _eventTmp.LabelFilename = "";
                        _eventTmp.Firmware = rec.Firmware;
                        _eventTmp.GroupList = new List<string>();
                        _eventTmp.Id = rec.GUID;
                        _eventTmp.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), rec.Interface, true);
                        _eventTmp.KeyboardFilename = "";
                        _eventTmp.Model = rec.Model;
                        _eventTmp.Name = rec.Name;
                        _eventTmp.OnLine = true;
                        _eventTmp.DeleteBlankLine = rec.DeleteBlankLine;
                        _eventTmp.FTPCommandPort = rec.FTPCommandPort;
                        _eventTmp.FTPDataPortMAX = rec.FTPDataPortMAX;
                        _eventTmp.FTPDataPortMIN = rec.FTPDataPortMIN;
                        _eventTmp.TCPPort = rec.TCPPort;
                        _eventTmp.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl;
                        _eventTmp.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;
                        _eventTmp.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;

                         // A DPI of -1 means the record gives none; in that case neither the
                         // config nor the device is changed and both keep their own DPI.
                         if (rec.DPI != -1)
                        {
                            _eventTmp.DPI = rec.DPI;
                            _device.DPI = _eventTmp.DPI;
                        }

                        // Only these LAN models get the fixed timeouts, 120000 for read and 15000
                        // for write and connect. The same values go to the config and to the
                        // device, so both agree. DPS5600LL is in this list but not in the FTP
                        // model list above, so on its own it does not get the LAN connection in
                        // the SM_ETH and PelroRo loaders.
                        if (_eventTmp.Interface == YapDeviceConnectionTypes.LAN && (_device.DeviceType == "DPS3600" || _device.DeviceType == "DPS5600" || _device.DeviceType == "DPS5600LL" || _device.DeviceType == "DPS" || _device.DeviceType == "SMFTP"))
                        {
                            int readTimeOut = 120000;
                            int writeTimeout = 15000;
                            int connectionimeOut = 15000;
                            _eventTmp.ReadTimeout = readTimeOut;
                            _eventTmp.WriteTimeout = writeTimeout;
                            _eventTmp.ConnectionTimeout = connectionimeOut;
                            _device.ReadTimeOut = readTimeOut;
                            _device.WriteTimeOut = writeTimeout;
                            _device.ConnectionTimeOut = connectionimeOut;

                        }


                        // Added only after every check above has passed, so each config in the
                        // list has a supported model and an address that parses.
                        _eventTmpList.Add(_eventTmp);
                    }
                    else
                        throw new Exception("Błąd adresu ip dla urządzenia: " + rec.Name + ": " + rec.IP);
                }
                else
                    throw new Exception("Brak obsługi urzadzenia: " + rec.Model);

            }
        }

        /// <summary>
        /// Pętla aplikacji wymaganych w pliku SM_ETH_
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="eventTmp">Lista do załadowania</param>
        private void SM_ETHFor(IYapDataObjectFile dataObject, List<IYapDeviceTmp> eventTmp)
        {
            // The file object must be an SM_ETH file; the list is cleared so that it holds only
            // the devices from this file.
            List<IYapSmEth_Device> _eventsRec = ((IYapSmEth_File)dataObject).DeviceList;
            List<IYapDeviceTmp> _eventTmpList = eventTmp;
            _eventTmpList.Clear();
            IYapDeviceTmp _eventTmp;
            YapAbstractDevice _device;
            string _deviceType = string.Empty;

            foreach (IYapSmEth_Device rec in _eventsRec)
            {
                // SM500 is the fallback type when none of the Lanvovo type names appears in the
                // record's name. Matching is by substring, so a name such as "Hall DPS5600" is
                // given type DPS if "DPS" comes before "DPS5600" in the support list.
                _deviceType = "SM500";
                List<string> _supportList = YapMainDevicesController.YapMainDevicesController.GetSupportedDeviceTypes(YapDeviceManufacturers.Lanvovo);
                foreach (string device in _supportList)
                {
                    // A name matches when the model text appears anywhere in it; the first
                    // match in the support list wins, so the list order decides between names that
                    // contain each other.
                    if (rec.Nazwa.IndexOf(device) >= 0)
                    {
                        _deviceType = device;
                        break;
                    }
                }

                int ftpCommandPort = -1;
                int tcpPort = -1;
                int ftpDataPortMax = -1;
                int ftpDataPortMin = -1;

                // The type found from the name must also be in the supported list built in the
                // constructor; if it is not, the exception message names no model.
                if (_supportedDevicesList.IndexOf(_deviceType) >= 0)
                {
                    if (CheckIP(rec.Adres))
                    {
                        ftpCommandPort = -1;
                        tcpPort = -1;
                        ftpDataPortMax = -1;
                        ftpDataPortMin = -1;
                        if (rec.FTPCommandPort != "")
                        { ftpCommandPort = int.Parse(rec.FTPCommandPort); }
                        if (rec.TCPPort != "")
                        { tcpPort = int.Parse(rec.TCPPort); }
                        if (rec.FTPDataPortMAX != "")
                        { ftpDataPortMax = int.Parse(rec.FTPDataPortMAX); }
                        if (rec.FTPDataPortMIN != "")
                        { ftpDataPortMin = int.Parse(rec.FTPDataPortMIN); }

                        // Sokol is the connection unless the type is one of the four FTP models,
                        // which use LAN; the connection comes from the type alone, because SM_ETH
                        // records give no interface.
                        YapDeviceConnectionTypes _connectionType = YapDeviceConnectionTypes.Sokol;

                        if (_deviceType == "SMFTP" || _deviceType == "DPS3600" || _deviceType == "DPS5600" || _deviceType == "DPS")
                            _connectionType = YapDeviceConnectionTypes.LAN;

                        // The manufacturer is always Lanvovo, and the type found from the name
                        // takes the place of a model field; ports are -1 wherever the record's
                        // text is empty.
                        _device = YapMainDevicesController.YapMainDevicesController.GetDevice(YapDeviceManufacturers.Lanvovo, _deviceType, _connectionType, rec.Adres, tcpPort, ftpCommandPort);
                        _device.DeviceName = rec.Nazwa;


                        if (_device.DeviceType == "SM51002")
                        {
                            _device.PqiMode = true;
                        }
                        // Only SM5500 takes firmware from the record, with the fixed string
                        // "6.29.27-10" when the record's value is empty; every other type keeps
                        // the firmware GetDevice set, and the config copies the device's firmware
                        // below.
                        if (_device.DeviceType == "SM5500")
                        {
                            if (rec.Firmware == "")
                            {
                                _device.Firmware = "6.29.27-10";
                            }
                            else
                            {
                                _device.Firmware = rec.Firmware;
                            }
                        }
                        if(ftpDataPortMax!=-1)
                        {   _device.FtpActiveModeMaxPort = ftpDataPortMax;}
                        if(ftpDataPortMin!=-1)
                        {_device.FtpActiveModeMinPort  =ftpDataPortMin;}
                        _device.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;
                        if (rec.FtpActiveModeIPAddress != "")
                        { _device.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress; }
                        if (rec.FtpActiveModeGetExternalIPAddressUrl != "")
                        { _device.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl; }

                        _eventTmp = new YapDeviceConfig(_device);
                        _eventTmp.Address = rec.Adres;
                        _eventTmp.LabelFilename = "";
                        _eventTmp.Firmware = _device.Firmware;
                        _eventTmp.GroupList = new List<string>();
                        // The record's numeric ID becomes the config Id as text, and its MovieID
                        // becomes the config DeviceID.
                        _eventTmp.Id = rec.ID.ToString();
                        _eventTmp.Interface = _connectionType;
                        _eventTmp.KeyboardFilename = "";
                        // The model joins the record name and the chosen type; for example the
                        // name "Hall 2" with type SM5500 gives "Hall 2 SM5500".
                        _eventTmp.Model = rec.Nazwa + " " + _deviceType;
                        _eventTmp.Name = rec.Nazwa;
                        _eventTmp.OnLine = true;
                        _eventTmp.DeleteBlankLine = rec.DeleteBlankLine;
                        _eventTmp.FTPCommandPort = rec.FTPCommandPort;
                        _eventTmp.FTPDataPortMAX = rec.FTPDataPortMAX;
                        _eventTmp.FTPDataPortMIN = rec.FTPDataPortMIN;
                        _eventTmp.TCPPort = rec.TCPPort;
                        _eventTmp.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl;
                        _eventTmp.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;
                        _eventTmp.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;
                        _eventTmp.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;
                        _eventTmp.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl;
                         _eventTmp.DeviceID = rec.MovieID.ToString();

                        if (_eventTmp.Interface == YapDeviceConnectionTypes.LAN && (_device.DeviceType == "DPS3600" || _device.DeviceType == "DPS5600" ||_device.DeviceType == "DPS5600LL" || _device.DeviceType == "DPS" || _device.DeviceType == "SMFTP"))
                        {
                            int readTimeOut = 120000;
                            int writeTimeout = 15000;
                            int connectionimeOut = 15000;
                            _eventTmp.ReadTimeout = readTimeOut;
                            _eventTmp.WriteTimeout = writeTimeout;
                            _eventTmp.ConnectionTimeout = connectionimeOut;
                            _device.ReadTimeOut = readTimeOut;
                            _device.WriteTimeOut = writeTimeout;
                            _device.ConnectionTimeOut = connectionimeOut;

                        }

                        _eventTmpList.Add(_eventTmp);
                    }
                    else
                        throw new Exception("Błąd adresu ip dla urządzenia: " + rec.Nazwa + ": " + rec.Adres);
                }
                else
                    throw new Exception("Brak obsługi urzadzenia: ");

            }
        }

        /// <summary>
        /// Tworzenie połączenia Brarito
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="devicesTmpList">Lista pomocnicza</param>
        private void YapLanvovoFor(IYapDataObjectFile dataObject, List<IYapDeviceTmp> devicesTmpList)
        {
            // The file object must be a Brarito file, or the cast throws.
            List<IYapLanvovo_Device> _eventsRec = ((IYapLanvovo_File)dataObject).DeviceList;
            // Works on the caller's list in place; clearing it leaves only this Brarito file's
            // devices.
            List<IYapDeviceTmp> _eventTmpList = devicesTmpList;
            _eventTmpList.Clear();
            IYapDeviceTmp _eventTmp;
            YapAbstractDevice _device;
            int ftpCommandPort = -1;
            int tcpPort = -1;
            int ftpDataPortMax = -1;
            int ftpDataPortMin = -1;

            // rec is declared outside the loop and set on each pass, so the exception messages
            // below can use it.
            IYapLanvovo_Device rec = null;
            foreach (IYapLanvovo_Device eventRec in _eventsRec)
            {
                rec = eventRec;

                // Unlike SM_ETH and PelroRo, the model is taken straight from the record, with no
                // search by name and no fallback type.
                if (_supportedDevicesList.IndexOf(rec.Model) >= 0)
                {
                    if (CheckIP(rec.Adres))
                    {
                        ftpCommandPort = -1;
                        tcpPort = -1;
                        ftpDataPortMax = -1;
                        ftpDataPortMin = -1;

                        // Each port field that is not empty is parsed with int.Parse, so text that
                        // is not a number throws and stops the load at this record.
                        if (rec.FTPCommandPort != "")
                        { ftpCommandPort = int.Parse(rec.FTPCommandPort); }

                        if (rec.TCPPort != "")
                        { tcpPort = int.Parse(rec.TCPPort); }
                        if (rec.FTPDataPortMAX != "")
                        { ftpDataPortMax = int.Parse(rec.FTPDataPortMAX); }
                        if (rec.FTPDataPortMIN != "")
                        { ftpDataPortMin = int.Parse(rec.FTPDataPortMIN); }


                        // Brarito and Bravivia files share this loader; the interface is parsed
                        // again from the enum name, case-insensitive.
                        _device = YapMainDevicesController.YapMainDevicesController.GetDevice(YapDeviceManufacturers.Lanvovo, rec.Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), rec.Interface.ToString(), true), rec.Adres, tcpPort, ftpCommandPort);
                        _device.DeviceName = rec.Nazwa;
                        // Brarito devices default to PQI mode on, and only SM51001 turns it off,
                        // so this must stay before the SM51001 check.
                        _device.PqiMode = true;

                        if (_device.DeviceType == "SM51001")
                        {
                            _device.PqiMode = false;
                        }

                        // As in the YapNET loader, the active-mode ports, address and URL are set
                        // only when the file gives them, and the auto-mode flag is always copied.
                        if(ftpDataPortMax!=-1)
                        {  _device.FtpActiveModeMaxPort = ftpDataPortMax;   }
                        if(ftpDataPortMin!=-1)
                        { _device.FtpActiveModeMinPort = ftpDataPortMin;}
                        _device.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;
                        if(rec.FtpActiveModeIPAddress!="")
                        {_device.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;   }
                        if(rec.FtpActiveModeGetExternalIPAddressUrl!="")
                        {   _device.FtpActiveModeGetExternalIPAddressUrl =rec.FtpActiveModeGetExternalIPAddressUrl;   }
                       
                        _eventTmp = new YapDeviceConfig(_device);
                        _eventTmp.Address = rec.Adres;
                        // Unlike the other formats, Brarito records carry label and keyboard
                        // files, groups and online state, so they are copied over and not
                        // defaulted.
                        _eventTmp.LabelFilename = rec.EtykietyPlik;
                        _eventTmp.Firmware = rec.Firmware;
                        _eventTmp.GroupList = rec.GrupaLista;
                        _eventTmp.Id = rec.Id;
                        // The same conversion by name as in the GetDevice call above, so the
                        // config's interface matches the interface the device was created with.
                        _eventTmp.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), rec.Interface.ToString(), true);
                        _eventTmp.KeyboardFilename = rec.KlawiaturaPlik;
                        _eventTmp.Model = rec.Model;
                        _eventTmp.Name = rec.Nazwa;
                        _eventTmp.OnLine = rec.OnLine;
                        _eventTmp.Label2Enable = rec.Etykieta2Aktywna;
                        _eventTmp.Label1IngredientsLineMax = rec.Etykieta1SkladnikiLinieMax;
                        _eventTmp.DeleteBlankLine = rec.DeleteBlankLine;
                        _eventTmp.TCPPort = rec.TCPPort;
                        _eventTmp.FTPCommandPort = rec.FTPCommandPort;
                        _eventTmp.FTPDataPortMAX = rec.FTPDataPortMAX;
                        _eventTmp.FTPDataPortMIN = rec.FTPDataPortMIN;
                        _eventTmp.FtpActiveModeIPAddressAutoMode = rec.FtpActiveModeIPAddressAutoMode;
                        _eventTmp.FtpActiveModeIPAddress = rec.FtpActiveModeIPAddress;
                        _eventTmp.FtpActiveModeGetExternalIPAddressUrl = rec.FtpActiveModeGetExternalIPAddressUrl;

                        if (_eventTmp.Interface == YapDeviceConnectionTypes.LAN && (_device.DeviceType == "DPS3600" || _device.DeviceType == "DPS5600" ||_device.DeviceType == "DPS5600LL" || _device.DeviceType == "DPS" || _device.DeviceType == "SMFTP"))
                        {
                            int readTimeOut = 120000;
                            int writeTimeout = 15000;
                            int connectionimeOut = 15000;
                            _eventTmp.ReadTimeout = readTimeOut;
                            _eventTmp.WriteTimeout = writeTimeout;
                            _eventTmp.ConnectionTimeout = connectionimeOut;
                            _device.ReadTimeOut = readTimeOut;
                            _device.WriteTimeOut = writeTimeout;
                            _device.ConnectionTimeOut = connectionimeOut;

                        }

                        // These IDs and the label type are the same fields that YapLanvovoRead
                        // writes back, so loading a record and writing it back keeps them.
                        _eventTmp.DepartmentID = rec.DepartmentID;
                        _eventTmp.DeviceID = rec.DeviceID;
                        _eventTmp.DeviceTypeID = rec.DeviceTypeID;
                        _eventTmp.LabelType = rec.LabelsType;

                        _eventTmpList.Add(_eventTmp);
                    }
                    else
                        throw new Exception("Błąd adresu ip dla urządzenia: " + rec.Nazwa + ": " + rec.Adres);
                }
                else
                    throw new Exception("Brak obsługi urzadzenia: " + rec.Model + " Nazwa: " + rec.Nazwa + " IP: " + rec.Adres + ".");
            }
        }

        /// <summary>
        /// Tworzenie połączenia PelroRo
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="devicesTmpList">Lista połączeń</param>
        private void PelroRoFor(IYapDataObjectFile dataObject, List<IYapDeviceTmp> devicesTmpList)
        {
            // The file object must be a PelroRo file, or the cast throws.
            IList<IYapPelroRo_Device> _eventsRec = ((IYapPelroRo_File)dataObject).DeviceList;
            // The file object must be a PelroRo file; the caller's list is cleared through IList
            // so that it holds only this file's devices.
            IList<IYapDeviceTmp> _eventTmpList = devicesTmpList;
            _eventTmpList.Clear();
            IYapDeviceTmp _eventTmp;
            YapAbstractDevice _device;
            string _deviceType = string.Empty;

            foreach (IYapPelroRo_Device rec in _eventsRec)
            {
                // SM500 is the fallback; here the record's model must equal a Lanvovo type name
                // exactly, unlike the substring match in SM_ETHFor.
                _deviceType = "SM500";
                List<string> _supportList = YapMainDevicesController.YapMainDevicesController.GetSupportedDeviceTypes(YapDeviceManufacturers.Lanvovo);
                foreach (string device in _supportList)
                {
                    if (rec.Model.ToString() == device)
                    {
                        _deviceType = device;
                        break;
                    }
                }

                int ftpCommandPort = -1;
                int tcpPort = -1;

                // As with SM_ETH, the chosen type must also be in the supported list from the
                // constructor, and the exception message names no model.
                if (_supportedDevicesList.IndexOf(_deviceType) >= 0)
                {
                    if (CheckIP(rec.Address))
                    {
                        ftpCommandPort = -1;
                        tcpPort = -1;

                        // The connection is Sokol unless the type is one of the four FTP models,
                        // which use LAN.
                        YapDeviceConnectionTypes _connectionType = YapDeviceConnectionTypes.Sokol;

                        if (_deviceType == "SMFTP" || _deviceType == "DPS3600" || _deviceType == "DPS5600" || _deviceType == "DPS")
                            _connectionType = YapDeviceConnectionTypes.LAN;


                        // The ports stay at -1 here, because PelroRo records carry no port
                        // settings; -1 means no port was given in the file.
                        _device = YapMainDevicesController.YapMainDevicesController.GetDevice(YapDeviceManufacturers.Lanvovo, _deviceType, _connectionType, rec.Address, tcpPort, ftpCommandPort);
                        _device.DeviceName = rec.Description;


                        // PelroRo records give no firmware, so SM5500 always gets the fixed
                        // string; other models keep what GetDevice set.
                        if (_device.DeviceType == "SM5500")
                        {
                            _device.Firmware = "6.29.27-10";
                        }

                        // Every PelroRo device gets PQI mode, whatever its model.
                        _device.PqiMode = true;

                        _eventTmp = new YapDeviceConfig(_device);
                        _eventTmp.Address = rec.Address;
                        _eventTmp.LabelFilename = "";
                        _eventTmp.Firmware = _device.Firmware;
                        _eventTmp.GroupList = new List<string>();
                        // The record's Id is stored as text, the same way as for SM_ETH records.
                        _eventTmp.Id = rec.Id.ToString();
                        _eventTmp.Interface = _connectionType;
                        _eventTmp.KeyboardFilename = "";
                        // The config keeps the record's own model text, not the matched type; for
                        // example a record with model "XYZ" that matches no name gives an SM500
                        // device while the config model stays "XYZ".
                        _eventTmp.Model = rec.Model;
                        _eventTmp.Name = rec.Description;
                        _eventTmp.OnLine = true;
                        _eventTmp.DeleteBlankLine = rec.DeleteBlankLine;

                        // Only the four FTP types can be on LAN here, so only they receive the
                        // fixed timeouts.
                        if (_eventTmp.Interface == YapDeviceConnectionTypes.LAN && (_device.DeviceType == "DPS3600" || _device.DeviceType == "DPS5600" ||_device.DeviceType == "DPS5600LL" || _device.DeviceType == "DPS" || _device.DeviceType == "SMFTP"))
                        {
                            int readTimeOut = 120000;
                            int writeTimeout = 15000;
                            int connectionimeOut = 15000;
                            _eventTmp.ReadTimeout = readTimeOut;
                            _eventTmp.WriteTimeout = writeTimeout;
                            _eventTmp.ConnectionTimeout = connectionimeOut;
                            _device.ReadTimeOut = readTimeOut;
                            _device.WriteTimeOut = writeTimeout;
                            _device.ConnectionTimeOut = connectionimeOut;

                        }

                        _eventTmpList.Add(_eventTmp);
                    }
                    else
                        throw new Exception("Błąd adresu ip dla urządzenia: " + rec.Description + ": " + rec.Address);
                }
                else
                    throw new Exception("Brak obsługi urzadzenia: ");

            }
        }

        #endregion

        #region Odczyt plików

        /// <summary>
        /// Odczyt aplikacji generowanej dla YapNET_
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="devicesTmp">Lista do załadowania</param>
        private void YapNETRead(IYapDataObjectFile dataObject, IYapDeviceTmp devicesTmp)
        {
            ((IYapNET_File)dataObject).DeviceList.Clear();

            // The file's device list is already cleared at this point, so if creating the
            // controller throws, the file object is left with no records.
            CreateDataInterfaceController();
            // A new record comes from the data controller's factory and is filled from the config.
            // The config's Id is not copied, and no GUID is set on the record here.
            IYapNETDevice _objectFile = (IYapNETDevice)_dataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.Device);
            _objectFile.Firmware = devicesTmp.Firmware;
            _objectFile.Interface = devicesTmp.Interface.ToString();
            _objectFile.IP = devicesTmp.Address;
            // The manufacturer is written as its enum name, which YapNETFor and ReadAll parse back
            // case-sensitively; the interface name written above is parsed back ignoring case.
            _objectFile.Manufacturer = devicesTmp.YapDevice.DeviceManufacturer.ToString();
            _objectFile.Model = devicesTmp.Model;
            _objectFile.Name = devicesTmp.Name;
            _objectFile.DeleteBlankLine = devicesTmp.DeleteBlankLine;
            _objectFile.FtpActiveModeGetExternalIPAddressUrl = devicesTmp.FtpActiveModeGetExternalIPAddressUrl;
            _objectFile.FtpActiveModeIPAddress = devicesTmp.FtpActiveModeIPAddress;
            _objectFile.FtpActiveModeIPAddressAutoMode = devicesTmp.FtpActiveModeIPAddressAutoMode;
            _objectFile.FTPCommandPort = devicesTmp.FTPCommandPort;
            _objectFile.FTPDataPortMAX = devicesTmp.FTPDataPortMAX;
            _objectFile.FTPDataPortMIN = devicesTmp.FTPDataPortMIN;
            _objectFile.TCPPort = devicesTmp.TCPPort;
            _objectFile.DPI = devicesTmp.DPI;

            ((IYapNET_File)dataObject).DeviceList.Add(_objectFile);
        }

        /// <summary>
        /// Odczyt aplikacji generowanej dla YapLanvovo_
        /// </summary>
        /// <param name="dataObject">Obiekt pliku</param>
        /// <param name="devicesTmp">Lista do załadowania</param>
        private void YapLanvovoRead(IYapDataObjectFile dataObject, IYapDeviceTmp devicesTmp)
        {
            ((IYapLanvovo_File)dataObject).DeviceList.Clear();

            CreateDataInterfaceController();
            // A new Brarito record from the data controller's factory; the file's device list ends
            // up holding only this record.
            IYapLanvovo_Device _objectFile = (IYapLanvovo_Device)_dataInterfaceController.DataControler.GenerujObiekt(YapLanvovoObjectTypes.Device);
            _objectFile.Firmware = devicesTmp.Firmware;
            // The connection type is turned into the record's interface enum by member name,
            // ignoring case; a connection type with no matching name makes Enum.Parse throw before
            // anything is added.
            _objectFile.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), devicesTmp.Interface.ToString(), true);
            _objectFile.Adres = devicesTmp.Address;
            _objectFile.Model = devicesTmp.Model;
            _objectFile.Nazwa = devicesTmp.Name;
            _objectFile.Id = devicesTmp.Id;
            _objectFile.OnLine = devicesTmp.OnLine;
            _objectFile.EtykietyPlik = devicesTmp.LabelFilename;
            _objectFile.KlawiaturaPlik = devicesTmp.KeyboardFilename;
            _objectFile.GrupaLista = devicesTmp.GroupList;
            _objectFile.Etykieta2Aktywna = devicesTmp.Label2Enable;
            _objectFile.Etykieta1SkladnikiLinieMax = devicesTmp.Label1IngredientsLineMax;
            _objectFile.DeleteBlankLine = devicesTmp.DeleteBlankLine;
            _objectFile.TCPPort = devicesTmp.TCPPort;
            _objectFile.FTPCommandPort = devicesTmp.FTPCommandPort;
            _objectFile.FTPDataPortMAX = devicesTmp.FTPDataPortMAX;
            _objectFile.FTPDataPortMIN = devicesTmp.FTPDataPortMIN;
            _objectFile.FtpActiveModeIPAddressAutoMode = devicesTmp.FtpActiveModeIPAddressAutoMode;
            _objectFile.FtpActiveModeIPAddress = devicesTmp.FtpActiveModeIPAddress;
            _objectFile.FtpActiveModeGetExternalIPAddressUrl = devicesTmp.FtpActiveModeGetExternalIPAddressUrl;
            // These IDs and the label type are the same fields that YapLanvovoFor copies into the
            // config, so the two methods mirror each other.
            _objectFile.DeviceID = devicesTmp.DeviceID;
            _objectFile.DeviceTypeID = devicesTmp.DeviceTypeID;
            _objectFile.DepartmentID = devicesTmp.DepartmentID;
            _objectFile.LabelsType = devicesTmp.LabelType;

            ((IYapLanvovo_File)dataObject).DeviceList.Add(_objectFile);
        }
        #endregion

        #endregion

        #endregion

    }
}
