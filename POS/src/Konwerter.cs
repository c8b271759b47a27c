using System;

namespace POS
{
    /// <summary>
    /// Funkcje konwertujace wartosci do tekstu.
    /// </summary>
    public static class Konwerter
    {
        /// <summary>
        /// Data w postaci YYYY_MM_DD (np. do nazwy pliku logu).
        /// </summary>
        public static string FormatujDate(DateTime data)
        {
            return data.ToString("yyyy_MM_dd");
        }
    }
}
