/*
 * Picks a signature provider on first use and forwards key generation, signing and verification to
 * it. The provider is cached in dostawca, so the Typ given on the first successful call fixes it,
 * and later calls with a different Typ still reach the same provider. RSA is the only supported
 * type, backed by RsaSigner with the constructor's XML key.
 */
using System;
using Signing;
using System.Runtime.CompilerServices;
using VpoEss6ECu9Jryb6Ka;

namespace Synenia.YapTools.Szyfrowanie
{
    /// <summary>
    /// Kontroler funkcji szyfrowania.
    /// </summary>
    public class YapSzyfrowanieKontroler
    {
        private string kluczXml;
        /// <summary>
        /// Null until the first successful call of GenerujKlucze, Podpisz or Weryfikuj.
        /// </summary>
        private SignatureProvider dostawca;
        /// <summary>
        /// Wytwarza obiekt szyfrowania.
        /// </summary>
        /// <param name="KluczXML">Klucz szyfrowania w postaci XML.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapSzyfrowanieKontroler(string KluczXML)
        {
            dostawca = null;
            kluczXml = KluczXML;
        }
        /// <summary>
        /// Ustala na podstawie skonfigurowanego klucza typ szyfrowania
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UstalDostawce(YapSzyfrowanieTyp Typ)
        {
            if (dostawca == null)
            {
                switch (Typ)
                {
                    // Brak and every other unsupported value throw and leave dostawca null, so a
                    // later call with RSA can still succeed.
                    case YapSzyfrowanieTyp.Brak:
                        throw new Exception("Metoda szyfrowania nie ustalona.");
                    case YapSzyfrowanieTyp.RSA:
                        dostawca = new RsaSigner(kluczXml);
                        break;
                    default:
                        throw new Exception("Metoda szyfrowania nie odbsługiwana.");
                }
            }
        }
        /// <summary>
        /// Generowanie pary kluczy XML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerujKlucze(YapSzyfrowanieTyp Typ)
        {
            UstalDostawce(Typ);
            // With RSA this always throws, because RsaSigner.GenerateKeys refuses to generate
            // keys.
            dostawca.GenerateKeys();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Podpisz(YapSzyfrowanieTyp Typ, string Wartosc)
        {
            UstalDostawce(Typ);
            return dostawca.Sign(Wartosc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Weryfikuj(YapSzyfrowanieTyp Typ, string Dane, string Klucz)
        {
            UstalDostawce(Typ);
            return dostawca.Verify(Dane, Klucz);
        }
    }
}
