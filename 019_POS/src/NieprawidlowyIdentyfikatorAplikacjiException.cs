using System;

namespace POS
{
    /// <summary>
    /// Wyjatek sigana, gdy klient ktory laczy sie z serwerem nie zidentyfikowal tozsamosci aplikacji kliencckiej na podstawie przeslanego numeru wersji architektury.
    /// </summary>
    [Serializable]
    public class NieprawidlowyIdentyfikatorAplikacjiException : Exception
    {
        public NieprawidlowyIdentyfikatorAplikacjiException(string mes)
            : base(mes)
        {
        }
    }
}
