/*
 * Looks up one key in an INI file by scanning the whole file, decoded as windows-1250, on every
 * call. Nothing is cached, so each read sees the current file contents.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Synenia.YapTools.Ini;

namespace IniFiles
{
    /// <summary>
    /// Odczyt pliku INI (jak GetPrivateProfileString: sekcje i klucze bez względu na wielkość liter,
    /// pusty ciąg gdy brak pliku, sekcji lub klucza).
    /// </summary>
    internal sealed class IniController : IYapIniController
    {
        private string plik;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IniController(string Plik)
        {
            plik = Plik;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Odczytaj(string Sekcja, string Klucz)
        {
            if (!File.Exists(plik))
                return "";
            string sekcja = null;
            foreach (string linia in File.ReadAllLines(plik, System.Text.Encoding.GetEncoding("windows-1250")))
            {
                string l = linia.Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    // The current section is tracked as the scan goes. Keys before the first
                    // header have a null section and never match a non-null Sekcja.
                    sekcja = l.Substring(1, l.Length - 2).Trim();
                    continue;
                }
                int i = l.IndexOf('=');
                // Skips lines with no '=', lines starting with '=' or ';', and lines outside the
                // wanted section. The first matching key wins.
                if (i <= 0 || l.StartsWith(";") || !string.Equals(sekcja, Sekcja, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (string.Equals(l.Substring(0, i).Trim(), Klucz, StringComparison.OrdinalIgnoreCase))
                {
                    string w = l.Substring(i + 1).Trim();
                    // One pair of surrounding double quotes is stripped, so "C:\dir" becomes
                    // C:\dir. A lone quote character stays as it is.
                    if (w.Length > 1 && w.StartsWith("\"") && w.EndsWith("\""))
                        w = w.Substring(1, w.Length - 2);
                    return w;
                }
            }
            return "";
        }
    }
}
