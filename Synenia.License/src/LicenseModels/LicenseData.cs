/*
 * A serializable record of license settings: an active flag, a time limit, a hardware ID, customer
 * name and address lines, a MAC list, a device count limit and a data interface type. The
 * constructor fills every field with a default that places no limit. Each property reads and
 * writes its own backing field with no checks. YapLicencjaKontroler fills an instance from the
 * license XML, rebuilds the signed text from its values, and then records the outcome in the
 * active flag and the description.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Synenia.License.Licencja;

namespace LicenseModels
{
    [Serializable]
    internal class LicenseData : IYapLicencja
    {
        /// <summary>
        /// Holds status text. The controller either appends RSA mismatch lines to it or overwrites
        /// it with a single message, so it may contain several lines.
        /// </summary>
        private string _Opis;
        /// <summary>
        /// Starts false. The controller sets it to true only after the date check and the hardware
        /// ID check both pass.
        /// </summary>
        private bool _Aktywna;
        /// <summary>
        /// When this is empty, the controller skips the hardware ID comparison. Any other value
        /// must exactly match the CPU and HDD string read on the running machine.
        /// </summary>
        private string _HardwareID;
        private bool _CzyOgraniczenieCzasuDzialania;
        /// <summary>
        /// Kept as raw text and parsed only when it is used. The controller accepts "yyyy-MM-dd",
        /// or "dd.MM.yyyy" when characters 2 and 5 are dots. The date stays valid until one day
        /// after its midnight.
        /// </summary>
        private string _OgraniczenieCzas;
        private bool _CzyKontrahentInstalacjaAdresNadpisac;
        private string _KontrahentInstalacjaAdresLinia1;
        private string _KontrahentInstalacjaAdresLinia2;
        private string _KontrahentNazwa;
        private string _KontrahentNIP;
        private bool _CzyOgraniczenieYapMAC;
        /// <summary>
        /// Created in the constructor, so it is not null by default. The controller clears it
        /// before adding MAC entries, and uppercases the entries when CzyOgraniczenieYapMAC is
        /// true.
        /// </summary>
        private List<string> _OgraniczenieYapMACLista;
        private bool _CzyOgraniczenieYapUrzadzeniaIlosc;
        private int _OgraniczenieYapUrzadzeniaIlosc;
        private YapLicencjaDaneInterfaceTyp _DataInterfaceTyp;

        /// <summary>
        /// Sets today's date as the time limit, but CzyOgraniczenieCzasuDzialania starts false, so
        /// that date is not enforced until a loaded license turns the limit on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseData()
        {
            _Opis = "";
            _Aktywna = false;
            _CzyOgraniczenieCzasuDzialania = false;
            _CzyOgraniczenieYapMAC = false;
            _CzyOgraniczenieYapUrzadzeniaIlosc = false;
            _DataInterfaceTyp = YapLicencjaDaneInterfaceTyp.Unknown;
            _HardwareID = String.Empty;
            _KontrahentInstalacjaAdresLinia1 = String.Empty;
            _KontrahentInstalacjaAdresLinia2 = String.Empty;
            _KontrahentNazwa = String.Empty;
            _KontrahentNIP = String.Empty;
            _OgraniczenieCzas = DateTime.Now.ToString("yyyy-MM-dd");
            _OgraniczenieYapMACLista = new List<string>();
            _OgraniczenieYapUrzadzeniaIlosc = 0;
            _CzyKontrahentInstalacjaAdresNadpisac = false;
        }

        public bool Active
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Aktywna; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Aktywna = value; }
        }

        /// <summary>
        /// The explicit interface member forwards to Active. Both names therefore read and write
        /// the same _Aktywna field.
        /// </summary>
        bool IYapLicencja.Aktywna
        {
            get { return Active; }
            set { Active = value; }
        }

        public bool CzyKontrahentInstalacjaAdresNadpisac
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CzyKontrahentInstalacjaAdresNadpisac; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CzyKontrahentInstalacjaAdresNadpisac = value; }
        }

        public bool CzyOgraniczenieCzasuDzialania
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CzyOgraniczenieCzasuDzialania; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CzyOgraniczenieCzasuDzialania = value; }
        }

        public bool CzyOgraniczenieYapMAC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CzyOgraniczenieYapMAC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CzyOgraniczenieYapMAC = value; }
        }

        public bool CzyOgraniczenieYapUrzadzeniaIlosc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CzyOgraniczenieYapUrzadzeniaIlosc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CzyOgraniczenieYapUrzadzeniaIlosc = value; }
        }

        public YapLicencjaDaneInterfaceTyp DataInterfaceTyp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DataInterfaceTyp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _DataInterfaceTyp = value; }
        }

        public string HardwareID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _HardwareID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _HardwareID = value; }
        }

        public string KontrahentInstalacjaAdresLinia1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _KontrahentInstalacjaAdresLinia1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _KontrahentInstalacjaAdresLinia1 = value; }
        }

        public string KontrahentInstalacjaAdresLinia2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _KontrahentInstalacjaAdresLinia2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _KontrahentInstalacjaAdresLinia2 = value; }
        }

        public string KontrahentNazwa
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _KontrahentNazwa; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _KontrahentNazwa = value; }
        }

        public string KontrahentNIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _KontrahentNIP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _KontrahentNIP = value; }
        }

        /// <summary>
        /// The getter returns the stored text unchanged. The controller normalises it to
        /// "yyyy-MM-dd" only when it builds the string that is checked against the signature.
        /// </summary>
        public string OgraniczenieCzas
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _OgraniczenieCzas; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _OgraniczenieCzas = value; }
        }

        /// <summary>
        /// The getter returns the live list rather than a copy, so callers that add, clear or
        /// uppercase items change this object's state. The setter replaces the reference without
        /// copying it.
        /// </summary>
        public List<string> OgraniczenieYapMACLista
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _OgraniczenieYapMACLista; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _OgraniczenieYapMACLista = value; }
        }

        /// <summary>
        /// Read from the license as an Int32 and defaults to 0. It is part of the signed text only
        /// as its decimal string form.
        /// </summary>
        public int OgraniczenieYapUrzadzeniaIlosc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _OgraniczenieYapUrzadzeniaIlosc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _OgraniczenieYapUrzadzeniaIlosc = value; }
        }

        public string Opis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Opis; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Opis = value; }
        }
    }
}
