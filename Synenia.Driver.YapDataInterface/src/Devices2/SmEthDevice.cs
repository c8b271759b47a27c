using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;

namespace Devices2
{
    /// <summary>
    /// Reprezentuje wpis DEVICE zdefiniowany w pliku DATA
    /// </summary>
    internal class SmEthDevice : IYapSmEth_Device
    {
        private string _Adres;

        private bool _DeleteBlankLine;

        private string _FtpActiveModeGetExternalIPAddressUrl;

        private string _FtpActiveModeIPAddress;

        private bool _FtpActiveModeIPAddressAutoMode;

        /// <summary>
        /// The command port is kept apart from the TCPPort used for SM_ETH commands; the two may be
        /// given different values.
        /// </summary>
        private string _FTPCommandPort;

        private string _FTPDataPortMAX;

        private string _FTPDataPortMIN;

        private int _ID;

        private int _MovieID;

        private string _Nazwa;

        private string _TCPPort;

        /// <summary>
        /// Firmware gets its empty default here at declaration, unlike the other fields, which the
        /// constructor sets.
        /// </summary>
        private string _Firmware = "";




        /// <summary>
        /// Inicjalizauje wartości początkowy obiektu
        /// </summary>
        public SmEthDevice()
        {
            // Every string field starts as an empty string rather than null, so a device built
            // here but never filled from the DATA file can be read without null checks.
            this._Adres = string.Empty;
            this._DeleteBlankLine = false;
            this._FtpActiveModeGetExternalIPAddressUrl = string.Empty;
            this._FtpActiveModeIPAddress = string.Empty;
            this._FtpActiveModeIPAddressAutoMode = false;
            // The FTP ports are held as text exactly as given, so nothing here checks that they
            // are numeric or in range.
            this._FTPCommandPort = string.Empty;


            // Nothing here enforces FTPDataPortMIN <= FTPDataPortMAX; a reversed or empty range is
            // stored as given.
            this._FTPDataPortMAX = string.Empty;
            this._FTPDataPortMIN = string.Empty;
            // -1 marks an ID that has not been assigned yet; per the property's own summary, the
            // ID does not come from the DATA file.
            this._ID = -1;
            this._Nazwa = string.Empty;
            this._TCPPort = string.Empty;
            // MovieID also uses -1 as its not-set marker, so a check against 0 would mistake an
            // unset device for a valid one.
            this._MovieID = -1;
        }


        /// <summary>
        /// Adres IP
        /// </summary>
        public string Adres
        {
            get
            {
                return this._Adres;
            }
            set
            {
                this._Adres = value;
            }
        }


        /// <summary>
        /// Usuwa puste linie z treści komunikatu FTP
        /// </summary>
        public bool DeleteBlankLine
        {
            get
            {
                return this._DeleteBlankLine;
            }
            set
            {
                this._DeleteBlankLine = value;
            }
        }


        /// <summary>
        /// Adres URL służący do zdobycia zewnętrznego adresu IP
        /// </summary>
        public string FtpActiveModeGetExternalIPAddressUrl
        {
            get
            {
                return this._FtpActiveModeGetExternalIPAddressUrl;
            }
            set
            {
                this._FtpActiveModeGetExternalIPAddressUrl = value;
            }
        }


        /// <summary>
        /// Adres IP służący do transmicji FTP
        /// </summary>
        public string FtpActiveModeIPAddress
        {
            get
            {
                return this._FtpActiveModeIPAddress;
            }
            set
            {
                this._FtpActiveModeIPAddress = value;
            }
        }


        /// <summary>
        /// Sposób w jaki jest generowany adres IP wykorzystywany w trybie aktywnym FTP
        /// </summary>
        public bool FtpActiveModeIPAddressAutoMode
        {
            get
            {
                return this._FtpActiveModeIPAddressAutoMode;
            }
            set
            {
                this._FtpActiveModeIPAddressAutoMode = value;
            }
        }


        /// <summary>
        /// Numer portu wykorzystywanego do poleceń FTP
        /// </summary>
        public string FTPCommandPort
        {
            get
            {
                return this._FTPCommandPort;
            }
            set
            {
                this._FTPCommandPort = value;
            }
        }


        /// <summary>
        /// Numer portu służącego do transmisji danych FTP (wartość maksymalna)
        /// </summary>
        public string FTPDataPortMAX
        {
            get
            {
                return this._FTPDataPortMAX;
            }
            set
            {
                this._FTPDataPortMAX = value;
            }
        }


        /// <summary>
        /// Numer portu służącego do transmisji danych FTP (wartość minimalna)
        /// </summary>
        public string FTPDataPortMIN
        {
            get
            {
                return this._FTPDataPortMIN;
            }
            set
            {
                this._FTPDataPortMIN = value;
            }
        }


        /// <summary>
        /// Numerycznie ID rozpoznający urządzenie. Wartość ta nie pochodzi z pliku DATA
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }


        /// <summary>
        /// MovieID Urządzenia
        /// </summary>
        public int MovieID
        {
            get
            {
                return this._MovieID;
            }
            set
            {
                this._MovieID = value;
            }
        }


        /// <summary>
        /// Nazwa urządzenia łącznie z adresem IP np. RTD-REG-3000: 10.237.50.7
        /// </summary>
        public string Nazwa
        {
            get
            {
                return this._Nazwa;
            }
            set
            {
                this._Nazwa = value;
            }
        }


        /// <summary>
        /// Numer portu wykorzystywanego do poleceń SM_ETH
        /// </summary>
        public string TCPPort
        {
            get
            {
                return this._TCPPort;
            }
            set
            {
                this._TCPPort = value;
            }
        }


        /// <summary>
        /// Informacja o wersji oprogramowania w urządzeniu
        /// </summary>
        public string Firmware { get => this._Firmware; set => this._Firmware = value; }


    }
}
