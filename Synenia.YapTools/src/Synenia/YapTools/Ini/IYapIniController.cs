namespace Synenia.YapTools.Ini
{
    /// <summary>
    /// Kontroler pliku INI.
    /// </summary>
    public interface IYapIniController
    {
        /// <summary>
        /// Odczyt wartości klucza z sekcji; pusty ciąg gdy brak.
        /// </summary>
        string Odczytaj(string Sekcja, string Klucz);
    }
}
