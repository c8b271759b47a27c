using System;
using POS.Wspolne;

namespace POS.Serwer.Interfejsy
{
    /// <summary>
    /// Interfejs serwera POS udostepnianego przez .NET Remoting (tcp://serwer:8881/POSSerwer).
    /// </summary>
    public interface ISerwer
    {
        /// <summary>
        /// Tworzy plik bazy calosciowej (BTC) i zwraca jego wersje.
        /// </summary>
        void WykonajExportBTC(out int wersja, bool flaga);

        /// <summary>
        /// Tworzy plik bazy konfiguracji (BK) i zwraca jego wersje.
        /// </summary>
        void WykonajExportBK(out int wersja);

        /// <summary>
        /// Zwraca plik bazy calosciowej w wersji z parametrow wejsciowych; null, gdy takiego pliku nie ma.
        /// </summary>
        WyjscioweParametryMetod PobierzPlikBTC(KontekstWywolania kontekst, WejscioweParametryMetod parametry, bool flaga);

        /// <summary>
        /// Zwraca plik bazy konfiguracji w wersji z parametrow wejsciowych; null, gdy takiego pliku nie ma.
        /// </summary>
        WyjscioweParametryMetod PobierzPlikBK(KontekstWywolania kontekst, WejscioweParametryMetod parametry, bool flaga);
    }
}
