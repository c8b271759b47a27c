using System;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools
{
    public static class YapStringKontroler
    {

        /// <summary>
        /// Zamienia wszystkie znaki danego tekstu na inne
        /// </summary>
        /// <param name="Tekst">Tekst na którym ma zostać wykonana operacja</param>
        /// <param name="TekstStary">Stary tekst</param>
        /// <param name="TekstNowy">Nowy tekst (do zamiany)</param>
        /// <returns>Tekst ze zmienionymi znakami</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ZamieniWszystkieZnaki(string Tekst, string TekstStary, string TekstNowy)
        {
            while (Tekst.IndexOf(TekstStary) > -1)
            {
                Tekst = Tekst.Replace(TekstStary, TekstNowy);
                if (TekstNowy != null && TekstNowy.IndexOf(TekstStary) > -1)
                    break;
            }
            return Tekst;
        }
    }
}
