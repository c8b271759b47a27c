using System;

namespace POS.Wspolne
{
    /// <summary>
    /// Parametry przesylane do metod serwera: wersja pliku, o ktory prosi klient.
    /// </summary>
    [Serializable]
    public class WejscioweParametryMetod
    {
        private Wersja _przekazywanaWersja;

        public WejscioweParametryMetod(int ver)
        {
            _przekazywanaWersja = new Wersja(ver.ToString());
        }

        public Wersja PrzekazywanaWersja
        {
            get { return _przekazywanaWersja; }
        }
    }
}
