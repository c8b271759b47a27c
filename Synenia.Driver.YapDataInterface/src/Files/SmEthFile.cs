using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using PlayLists;

namespace Files
{
    /// <summary>
    /// Reprezentuje zawartość plik DATA komend rozszerzania SM_ETH w magazynie
    /// </summary>
    internal class SmEthFile : IYapDataObjectFile, IYapSmEth_File
    {
        private List<IYapSmEth_Device> _DeviceList;

        private int _ParametrI;

        /// <summary>
        /// ParametrT, ParametrI and ParametrW have no explicit defaults and start at 0 until the
        /// DATA file sets them.
        /// </summary>
        private int _ParametrT;

        private int _ParametrW;

        private List<IYapSmEth_Plu> _PluList;

        private YapDataActionTypes _Polecenie;

        /// <summary>
        /// Type has no explicit initial value, so it starts as the enum's zero value.
        /// </summary>
        private YapDataTypes _Type;

        private IYapSmEth_PlayList _PlayList;

        private System.Collections.Hashtable _PlayListForPlu;

        private bool _OdczytObrazkaDlaPLU;

        /// <summary>
        /// FlexiBarcodeList is never set in the constructor, so it stays null until assigned,
        /// unlike the other lists.
        /// </summary>
        private List<IYapNETFlexiBarcode> _FlexiBarcodeList;

        /// <summary>
        /// Inicjalizuje początkowe wartości obiektu
        /// </summary>
        public SmEthFile()
        {
            // Polecenie starts as Unknown until the DATA file sets a command, so a file that never
            // received one can be recognised.
            this._Polecenie = YapDataActionTypes.Unknown;

            // These three fields are set to null and then given their final values again below;
            // only the later assignments take effect.
            this._PlayList = null;
            this._PlayListForPlu = null;
            this._OdczytObrazkaDlaPLU = false;

            // Both lists start empty rather than null, so a DATA file with no DEVICE or PLU
            // entries yields empty lists.
            this._DeviceList = new List<IYapSmEth_Device>();
            this._PluList = new List<IYapSmEth_Plu>();

            this._PlayList = new SmEthPlayList();
            // The Hashtable is untyped, so it holds no compile-time rule on the types of keys or
            // values; callers must cast what they read back.
            this._PlayListForPlu = new System.Collections.Hashtable();
            this._OdczytObrazkaDlaPLU = false;
        }

        /// <summary>
        /// Lista obiektów opisujących sieciowe kasy fiskalne / drukarki fiskalne
        /// </summary>
        public List<IYapSmEth_Device> DeviceList
        {
            get
            {
                return this._DeviceList;
            }
            set
            {
                // The setter accepts null, and the getter then returns null, so it is not
                // guaranteed to be empty.
                this._DeviceList = value;
            }
        }


        /// <summary>
        /// Parametr 'i' pliku DATA - czas oczekiwania na odział danych z urządzenia
        /// </summary>
        public int ParametrI
        {
            get
            {
                return this._ParametrI;
            }
            set
            {
                this._ParametrI = value;
            }
        }


        /// <summary>
        /// Parametr 't' pliku DATA - czas na połączenie się z urządzeniem
        /// </summary>
        public int ParametrT
        {
            get
            {
                return this._ParametrT;
            }
            set
            {
                this._ParametrT = value;
            }
        }


        /// <summary>
        /// Parametr 'w' pliku DATA - czas oczekiwania na transfer danych między urządzeniami
        /// </summary>
        public int ParametrW
        {
            get
            {
                return this._ParametrW;
            }
            set
            {
                this._ParametrW = value;
            }
        }


        /// <summary>
        /// Licja PLU ze struktury danych
        /// </summary>
        public List<IYapSmEth_Plu> PluList
        {
            get
            {
                return this._PluList;
            }
            set
            {
                this._PluList = value;
            }
        }


        /// <summary>
        /// Wykonywane polecenie.
        /// </summary>
        public YapDataActionTypes Polecenie
        {
            get
            {
                return this._Polecenie;
            }
            set
            {
                this._Polecenie = value;
            }
        }


        /// <summary>
        /// Rodzaj przesłanych danych.
        /// </summary>
        public YapDataTypes Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }





        /// <summary>
        /// Stała wskazująca skąd pochodzą dane
        /// </summary>
        public YapDataFileTypes DaneInterface
        {
            get
            {
                return YapDataFileTypes.SM_ETH;
            }
            // The setter does nothing, so DaneInterface always returns SM_ETH whatever is assigned
            // to it.
            set
            {
                //nic nie rób, stała 
            }
        }


        /// <summary>
        /// Zwraca pobrany plik PlayList
        /// </summary>
        public IYapSmEth_PlayList PlayList
        {
            get
            {
                return this._PlayList;
            }
            set
            {
                this._PlayList = value;
            }
        }


        /// <summary>
        /// Lprzechowuje dane o PlayListach przypisanych do konkretnych PLU
        /// </summary>
        public System.Collections.Hashtable PlayListForPlu
        {
            get
            {
                return this._PlayListForPlu;
            }
            set
            {
                this._PlayListForPlu = value;
            }
        }


        /// <summary>
        /// Czy zawartość pliku dotyczy Odczytu obrazka dla PLU 
        /// </summary>
        public bool OdczytObrazkaDlaPLU
        {
            get
            {
                return this._OdczytObrazkaDlaPLU;
            }
            set
            {
                this._OdczytObrazkaDlaPLU = value;
            }
        }


        /// <summary>
        /// Zawiera listę obiektów przpisanych do poszczególnych PLU, na które wymagane jest podawanie
        /// unikalnych czynników składowych np. YapNET_FlexiBarcode, YapOPOS_AddSiData
        /// </summary>
        public List<IYapNETFlexiBarcode> FlexiBarcodeList { get => this._FlexiBarcodeList; set => this._FlexiBarcodeList = value; }
    }
}
