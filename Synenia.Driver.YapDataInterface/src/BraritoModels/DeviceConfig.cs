using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.Enums;

namespace BraritoModels
{
	/// <summary>
	/// Holds one device's settings. Most fields carry the section and key they map to in brackets
	/// in their summaries.
	/// </summary>
	internal class DeviceConfig : IYapLanvovo_Device
	{
		/// <summary>
		/// Adres [TCP/ADDR]
		/// </summary>
		private String _Adres;
		/// <summary>
		/// DeleteBlankLine [LABELS2/DELETE_BLANK_LINE]
		/// </summary>
		private Boolean _DeleteBlankLine;
		/// <summary>
		/// Etykieta2Aktywna [LABELS2/LABEL_2_ON]
		/// </summary>
		private Boolean _Etykieta2Aktywna;
		/// <summary>
		/// EtykietyPlik [LABELS2/LABEL_FORMAT_FILE]
		/// </summary>
		private String _EtykietyPlik;
		/// <summary>
		/// Firmware [PRINTER/FIRMWARE]
		/// </summary>
		private String _Firmware;
		/// <summary>
		/// FtpActiveModeGetExternalIPAddressUrl [FTP/ACTIVE_MODE_GET_EXTERNAL_IP_ADDRESS_URL]
		/// </summary>
		private String _FtpActiveModeGetExternalIPAddressUrl;
		/// <summary>
		/// FtpActiveModeIPAddress [FTP/ACTIVE_MODE_IP_ADDRESS].
		/// </summary>
		private String _FtpActiveModeIPAddress;
		/// <summary>
		/// FtpActiveModeIPAddressAutoMode [FTP/ACTIVE_MODE_IP_ADDRESS_AUTO_MODE].
		/// </summary>
		private Boolean _FtpActiveModeIPAddressAutoMode;
		/// <summary>
		/// FTPCommandPort [TCP_IP_FTP/COMMAND_PORT].
		/// </summary>
		private String _FTPCommandPort;
		/// <summary>
		/// FTPDataPortMAX [TCP_IP_FTP/DATA_PORT_MAX]
		/// </summary>
		private String _FTPDataPortMAX;
		/// <summary>
		/// FTPDataPortMIN [TCP_IP_FTP/DATA_PORT_MIN]
		/// </summary>
		private String _FTPDataPortMIN;
		/// <summary>
		/// GrupaLista.
		/// </summary>
		private List<String> _GrupaLista;
		/// <summary>
		/// Id [INDIVIDUAL_DEVICE_SETTINGS/ID]
		/// </summary>
		private String _Id;
		/// <summary>
		/// Interface [TRANSMISSION/LAST_CHOICE]
		/// </summary>
		private YapDeviceInterfaceType _Interface;
		/// <summary>
		/// KlawiaturaPlik [LABELS2/KEYBOARD_FORMAT_FILE]
		/// </summary>
		private String _KlawiaturaPlik;
		/// <summary>
		/// Model [PRINTER/DEVICE_TYPE]
		/// </summary>
		private String _Model;
		/// <summary>
		/// Nazwa [PRINTER/COMPUTER_NAME]
		/// </summary>
		private String _Nazwa;
		/// <summary>
		/// OnLine [PRINTER/ON_LINE]
		/// </summary>
		private Boolean _OnLine;
		/// <summary>
		/// TCPPort [TCP/PORT]
		/// </summary>
		private String _TCPPort;
		/// <summary>
		/// Etykieta1SkladnikiLinieMax
		/// </summary>
		private int _Etykieta1SkladnikiLinieMax;
		/// <summary>
		/// DeviceID
		/// </summary>
		private string _DeviceID;
		/// <summary>
		/// DeviceTypeID
		/// </summary>
		private string _DeviceTypeID;
		/// <summary>
		/// Identyfikator działu, w którym drukarka została zainstalowana.
		/// </summary>
		private string _DepartmentID;
		/// <summary>
		/// Typ etykiet zdefiniowanych w drukarce.
		/// </summary>
		private YapDeviceLabelTypes _LabelsType;

		/// <summary>
		/// Adres [TCP/ADDR]
		/// </summary>
		public String Adres
		{ get { return _Adres; } set { this._Adres = value; } }
		/// <summary>
		/// DeleteBlankLine [LABELS2/DELETE_BLANK_LINE]
		/// </summary>
		public Boolean DeleteBlankLine
		{ get { return _DeleteBlankLine; } set { this._DeleteBlankLine = value; } }
		/// <summary>
		/// Etykieta2Aktywna [LABELS2/LABEL_2_ON]
		/// </summary>
		public Boolean Etykieta2Aktywna
		{ get { return _Etykieta2Aktywna; } set { this._Etykieta2Aktywna = value; } }
		/// <summary>
		/// EtykietyPlik [LABELS2/LABEL_FORMAT_FILE]
		/// </summary>
		public String EtykietyPlik
		{ get { return _EtykietyPlik; } set { this._EtykietyPlik = value; } }
		/// <summary>
		/// Firmware [PRINTER/FIRMWARE]
		/// </summary>
		public String Firmware
		{ get { return _Firmware; } set { this._Firmware = value; } }
		/// <summary>
		/// FtpActiveModeGetExternalIPAddressUrl [FTP/ACTIVE_MODE_GET_EXTERNAL_IP_ADDRESS_URL]
		/// </summary>
		public String FtpActiveModeGetExternalIPAddressUrl
		{ get { return _FtpActiveModeGetExternalIPAddressUrl; } set { this._FtpActiveModeGetExternalIPAddressUrl = value; } }
		/// <summary>
		/// FtpActiveModeIPAddress [FTP/ACTIVE_MODE_IP_ADDRESS].
		/// </summary>
		public String FtpActiveModeIPAddress
		{ get { return _FtpActiveModeIPAddress; } set { this._FtpActiveModeIPAddress = value; } }
		/// <summary>
		/// FtpActiveModeIPAddressAutoMode [FTP/ACTIVE_MODE_IP_ADDRESS_AUTO_MODE].
		/// </summary>
		public Boolean FtpActiveModeIPAddressAutoMode
		{ get { return _FtpActiveModeIPAddressAutoMode; } set { this._FtpActiveModeIPAddressAutoMode = value; } }
		/// <summary>
		/// FTPCommandPort [TCP_IP_FTP/COMMAND_PORT].
		/// </summary>
		public String FTPCommandPort
		{ get { return _FTPCommandPort; } set { this._FTPCommandPort = value; } }
		/// <summary>
		/// FTPDataPortMAX [TCP_IP_FTP/DATA_PORT_MAX]
		/// </summary>
		public String FTPDataPortMAX
		{ get { return _FTPDataPortMAX; } set { this._FTPDataPortMAX = value; } }
		/// <summary>
		/// FTPDataPortMIN [TCP_IP_FTP/DATA_PORT_MIN]
		/// </summary>
		public String FTPDataPortMIN
		{ get { return _FTPDataPortMIN; } set { this._FTPDataPortMIN = value; } }
		/// <summary>
		/// GrupaLista.
		/// </summary>
		public List<String> GrupaLista
		{ get { return _GrupaLista; } set { this._GrupaLista = value; } }
		/// <summary>
		/// Id [INDIVIDUAL_DEVICE_SETTINGS/ID]
		/// </summary>
		public String Id
		{ get { return _Id; } set { this._Id = value; } }
		/// <summary>
		/// Interface [TRANSMISSION/LAST_CHOICE]
		/// </summary>
		public YapDeviceInterfaceType Interface
		{ get { return _Interface; } set { this._Interface = value; } }
		/// <summary>
		/// KlawiaturaPlik [LABELS2/KEYBOARD_FORMAT_FILE]
		/// </summary>
		public String KlawiaturaPlik
		{ get { return _KlawiaturaPlik; } set { this._KlawiaturaPlik = value; } }
		/// <summary>
		/// Model [PRINTER/DEVICE_TYPE]
		/// </summary>
		public String Model
		{ get { return _Model; } set { this._Model = value; } }
		/// <summary>
		/// Nazwa [PRINTER/COMPUTER_NAME]
		/// </summary>
		public String Nazwa
		{ get { return _Nazwa; } set { this._Nazwa = value; } }
		/// <summary>
		/// OnLine [PRINTER/ON_LINE]
		/// </summary>
		public Boolean OnLine
		{ get { return _OnLine; } set { this._OnLine = value; } }
		/// <summary>
		/// TCPPort [TCP/PORT]
		/// </summary>
		public String TCPPort
		{ get { return _TCPPort; } set { this._TCPPort = value; } }
		/// <summary>
		/// Etykieta1SkladnikiLinieMax
		/// </summary>
		public int Etykieta1SkladnikiLinieMax
		{ get { return _Etykieta1SkladnikiLinieMax; } set { _Etykieta1SkladnikiLinieMax = value; } }
		/// <summary>
		/// DeviceID
		/// </summary>
		public String DeviceID
		{ get { return _DeviceID; } set { _DeviceID = value; } }
		/// <summary>
		/// DeviceTypeID
		/// </summary>
		public String DeviceTypeID
		{ get { return _DeviceTypeID; } set { _DeviceTypeID = value; } }
		/// <summary>
		/// Identyfikator działu, w którym drukarka została zainstalowana.
		/// </summary>
		public String DepartmentID
		{ get { return _DepartmentID; } set { _DepartmentID = value; } }
		/// <summary>
		/// Typ etykiet zdefiniowanych w drukarce.
		/// </summary>
		public YapDeviceLabelTypes LabelsType
		{ get { return _LabelsType; } set { _LabelsType = value; } }

		/// <summary>
		/// Strings start empty and flags start false, so a new device is offline, has no address
		/// and has no label files until it is filled in.
		/// </summary>
		public DeviceConfig()
		{
			this._Adres = String.Empty;
			this._DeleteBlankLine = false;
			// Zero is the starting maximum number of ingredient lines for label 1. Any limit must
			// be set explicitly.
			this._Etykieta1SkladnikiLinieMax = 0;
			this._Etykieta2Aktywna = false;
			this._EtykietyPlik = String.Empty;
			this._Firmware = String.Empty;
			this._FtpActiveModeGetExternalIPAddressUrl = String.Empty;
			// The active-mode address starts empty, and the auto-mode flag starts false.
			this._FtpActiveModeIPAddress = String.Empty;
			this._FtpActiveModeIPAddressAutoMode = false;
			// Port values are kept as strings, so a port number is not parsed or range-checked
			// here. The minimum and maximum data ports are not compared against each other either.
			this._FTPCommandPort = String.Empty;
			this._FTPDataPortMAX = String.Empty;
			this._FTPDataPortMIN = String.Empty;
			// The group list starts empty rather than null, so callers can add to it or enumerate
			// it at once. The setter can still replace it with null.
			this._GrupaLista = new List<String>();
			this._Id = String.Empty;
			// Unknown is the starting interface until a transmission choice is assigned.
			this._Interface = YapDeviceInterfaceType.Unknown;
			this._KlawiaturaPlik = String.Empty;
			this._Model = String.Empty;
			this._Nazwa = String.Empty;
			this._OnLine = false;
			this._TCPPort = String.Empty;
			// These identifiers start as empty strings in the same way as the other text fields.
			this._DeviceID = "";
			this._DeviceTypeID = "";
			this._DepartmentID = "";
			// Standard is the default label type when the printer's definition does not set one.
			this._LabelsType = YapDeviceLabelTypes.Standard;
		}
	}
}
