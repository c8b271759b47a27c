namespace Synenia.YapTools.NET
{
    /// <summary>
    /// Kontroler funkcji protokołu TCP/IP.
    /// </summary>
    public interface IYapNetKontroler
    {
        /// <summary>
        /// Czy urządzenie odpowiada na ping.
        /// </summary>
        bool Ping(string Adres);
        /// <summary>
        /// Adres MAC urządzenia (null gdy nieznany).
        /// </summary>
        string GetMacAddress(string Adres);
    }
}
