/*
 * Holds a workstation number, a byte buffer and an MD5 string as one serializable set of method
 * inputs. The constructor sets each value through its property and checks none of them, so null
 * values are kept as given.
 */
using System;

namespace POS.Wspolne
{
    [Serializable]
    public class PrzekazywaneParametryMetod
    {
        private int _numerStanowiska;
        private string _md5;
        private byte[] _buffer;

        public PrzekazywaneParametryMetod(int numerStanowiska, byte[] buffer, string md5)
        {
            NumerStanowiska = numerStanowiska;
            Buffer = buffer;
            MD5 = md5;
        }

        public int NumerStanowiska
        {
            get { return _numerStanowiska; }
            set { _numerStanowiska = value; }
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
    }
}
