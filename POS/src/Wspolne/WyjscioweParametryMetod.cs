/*
 * Holds the result of a version query: a Wersja built from one or two integers, two flags, an MD5
 * string and a byte buffer. Both flags stay false until set, because neither constructor assigns
 * them.
 */
using System;

namespace POS.Wspolne
{
    [Serializable]
    public class WyjscioweParametryMetod
    {
        private bool _czyJestNowaWersja;
        private bool _czyUdaloSieUtalicWersje;
        private Wersja _przekazywanaWersja;
        private string _md5;
        private byte[] _buffer;

        public WyjscioweParametryMetod(int ver)
        {
            _przekazywanaWersja = new Wersja(ver.ToString());
        }

        public WyjscioweParametryMetod(int ver1, int ver2)
        {
            // Joins the two numbers with a dot, so 3 and 7 give the text "3.7" passed to Wersja.
            _przekazywanaWersja = new Wersja(ver1 + "." + ver2);             
        }

        public bool CzyJestNowaWersja
        {
            get { return _czyJestNowaWersja; }
            set { _czyJestNowaWersja = value; }
        }

        public bool CzyUdaloSieUstalicWersje
        {
            get { return _czyUdaloSieUtalicWersje; }
            set { _czyUdaloSieUtalicWersje = value; }
        }

        public Wersja PrzekazywanaWersja
        {
            get { return _przekazywanaWersja; }
            set { _przekazywanaWersja = value; }
        }

        public string MD5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

        public byte[] Buffer
        {
            get { return _buffer; }
            set { _buffer = value; }
        }

        public int LiczbaBajtowOdebranych {
            // Returns -1 when no buffer is set, so a missing buffer can be told apart from an
            // empty one, which gives 0.
            get { return (_buffer != null ? _buffer.Length : -1); }            
        }
    }
}
