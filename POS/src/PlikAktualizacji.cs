using System;

namespace POS
{
    /// <summary>
    /// Klasa przechowujaca informacje o nazwie pliku aktualizacji i jego sumie kontrolnej md5
    /// </summary>
    [Serializable]
    public class PlikAktualizacji    
    {
        /// <summary>
        /// Both values are stored exactly as passed, with no path or checksum format check, and
        /// cannot change afterwards.
        /// </summary>
        private string _nazwaPliku;
        private string _md5;

        public PlikAktualizacji(string nazwaPliku, string md5)
        {
            _nazwaPliku = nazwaPliku;
            _md5 = md5;
        }

        /// <summary>
        /// Mozna okreslic zarowno wzgledna sciezke do pliku jak i tylko sama nazwe pliku
        /// </summary>
        public string NazwaPliku
        {
            get { return _nazwaPliku; }
        }

        /// <summary>
        /// Suma kontrolna pliku
        /// </summary>
        public string Md5
        {
            get { return _md5; }
        }
    }
}
