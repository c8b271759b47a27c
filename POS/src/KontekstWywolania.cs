using System;

namespace POS
{
    /// <summary>
    /// Klasa KontekstWywolania jest przesylana pomiedzy klientem (Pos.exe lub POS_WebForms) oraz serwerem (BLL_Internet).
    /// Za kazdym razem po nawiazaniu polaczenia z serwerem sprawdzana jest zgodnosc wersji architektur pomiedzy klientem, a serwerem POS 
    /// na podstawie pol w KontekstWywolania.
    /// </summary>
    [Serializable]
    public class KontekstWywolania
    {
        /// <summary>
        /// Fields are set only in the constructor and exposed read-only, so a context cannot change
        /// after it is built or after it crosses between client and server.
        /// </summary>
        private Guid _iuAplikacji;
        private Wersja _wersjaKlienta;
        private Wersja _wersjaArchitektury;        

        /// <summary>
        /// Arguments are stored as given, with no check; a Wersja is a struct, so the passed values
        /// are copied.
        /// </summary>
        public KontekstWywolania(Guid iuAplikacji, Wersja wersjaKlienta, Wersja wersjaArchitektury)
        {
            _iuAplikacji = iuAplikacji;
            _wersjaKlienta = wersjaKlienta;
            _wersjaArchitektury = wersjaArchitektury;            
        }

        public Guid IuAplikacji
        {
            get { return _iuAplikacji; }
        }

        public Wersja WersjaKlienta
        {
            get { return _wersjaKlienta; }
        }

        /// <summary>
        /// WersjaArchitektury jest to wersja przechowujaca informacje 
        /// o zgodnosci pomiedzy wersjami architekturami Pos.exe i serwera POS.
        /// </summary>
        public Wersja WersjaArchitektury
        {
            get {return _wersjaArchitektury;}
        }
    }
}
