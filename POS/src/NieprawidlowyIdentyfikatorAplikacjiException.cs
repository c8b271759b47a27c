using System;
using System.Runtime.Serialization;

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

        protected NieprawidlowyIdentyfikatorAplikacjiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
