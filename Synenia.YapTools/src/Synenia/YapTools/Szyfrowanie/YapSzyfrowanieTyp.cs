namespace Synenia.YapTools.Szyfrowanie
{
    /// <summary>
    /// Typ szyfrowania.
    /// </summary>
    public enum YapSzyfrowanieTyp
    {
        Brak,
        RSA
    }
}
