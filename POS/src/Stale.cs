using System;

namespace POS
{
    /// <summary>
    /// Stale wspolne aplikacji systemu POS.
    /// </summary>
    public static class Stale
    {
        /// <summary>
        /// Identyfikator aplikacji przesylany w KontekstWywolania do serwera POS.
        /// </summary>
        public static readonly Guid IdentyfikatorAplikacjiSD = new Guid("72b4641d-7aa5-40be-bc52-1b226a35938f");

        /// <summary>
        /// Klucz i wektor 3DES (BASE64) uzywane przez Uzytki.SzyfrujDes/DeszyfrujDes. Wartosci nie ma w kodzie zrodlowym.
        /// </summary>
        public static readonly string DesKeyBase64String = null;
        public static readonly string DesIVBase64String = null;

        /// <summary>
        /// Poczatek nazwy dziennego pliku logu: TymczasowyLog_YYYY_MM_DD.txt
        /// </summary>
        public const string TymczasowyLogTxt = "TymczasowyLog";
    }
}
