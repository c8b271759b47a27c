/*
 * Parses a dotted version number such as "4.1" into a fixed array of four integers and turns it
 * back into text. Versions are compared component by component, so a trailing component that is
 * not given counts as zero.
 */
using System;

namespace POS
{
    /// <summary>
    /// Struktura obslugujaca wersje systemu POS.
    /// </summary>
    [Serializable]
    public struct Wersja : IComparable<Wersja>
    {
        private const int _liczbaSkladowychWersji = 4;
        private int[] _wersja;
        private int _liczbaSkladowych;

        /// <summary>
        /// Wersja architektury POS, ktora odpowiada za spojne i zgodne dzialanie poszczegolnych aplikacji systemu (modyfikacja danej aplikacji wymaga zmiany architektury
        /// i ponownego skompilowania wszystkich aplikacji).
        /// </summary>
        public static String WersjaArchitektury = "4.1";                

        public Wersja(string numerWersji)
        {
            _liczbaSkladowych = _liczbaSkladowychWersji;
            _wersja = new int[_liczbaSkladowychWersji];

            if (numerWersji != String.Empty)
            {
                // The split is capped at four pieces, so any dots past the third stay in the last
                // piece: "1.2.3.4.5" gives "4.5", and Int32.Parse then throws FormatException.
                String[] skladoweWersja = numerWersji.Split(new char[] { '.' }, _liczbaSkladowych);
                _liczbaSkladowych = skladoweWersja.Length;

                for (int i = 0; i < skladoweWersja.Length; i++)
                {
                    // An empty piece keeps its zero: "1..3" becomes 1, 0, 3 with three components.
                    if (skladoweWersja[i] != null && skladoweWersja[i] != String.Empty)
                        _wersja[i] = Int32.Parse(skladoweWersja[i]);
                }
            }
        }

        /// <summary>
        /// Zwraca pojedyncza skladowa wersji.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int this[int index]
        {
            get { return _wersja[index]; }
        }

        public override string ToString()
        {
            string wersja = String.Empty;

            for (int i = 0; i < _liczbaSkladowych; i++)
                wersja += _wersja[i] + ".";

            return wersja.TrimEnd('.');
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Wersja)) return false;

            Wersja o = (Wersja)obj;

            if (o._wersja == null) return false;

            // All four slots are compared, not just the given ones, so "4.1" equals "4.1.0".
            for (int i = _wersja.Length; i > 0; i--)
            {
                if (_wersja[i - 1] != o._wersja[i - 1])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 0 - wersja1 == wersja2
        /// -1 - wersja1 < wersja2
        /// 1 - wersja1 > wersja2
        /// </summary>
        public int CompareTo(Wersja wersja)
        {
            int wynik = 0;

            // The first differing component decides: "4.1" against "4.0.9" gives 1 at index 1.
            for (int i = 0; i < _wersja.Length; i++)
            {
                wynik = _wersja[i].CompareTo(wersja[i]);

                if (wynik != 0) return wynik;
            }

            return 0;
        }
    }
}
