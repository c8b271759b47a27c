using System;
using System.Configuration;

namespace Synenia.YapTools
{
    /// <summary>
    /// Parametry uruchomienia sterownika: argumenty linii poleceń i ustawienia aplikacji.
    /// Pola, których program nie ustawia, biorą wartość z appSettings (klucz o tej samej nazwie)
    /// albo wartość domyślną.
    /// </summary>
    public class YapArgs
    {
        public string[] ARGS = new string[0];
        public string DaneTyp = "";
        public string KatalogIn = Ustawienie("KatalogIn", "");
        public string KatalogKonfig = Ustawienie("KatalogKonfig", "");
        public string KatalogTmp = Ustawienie("KatalogTmp", "");
        public string UserLogPlik = Ustawienie("UserLogPlik", "");
        public string DziennikZdarzenWindows = Ustawienie("DziennikZdarzenWindows", "YapDRV");
        public int AktualizacjaInterwal = Convert.ToInt32(Ustawienie("AktualizacjaInterwal", "30"));
        public int FTPCzasUspieniaNaUpload = Convert.ToInt32(Ustawienie("FTPCzasUspieniaNaUpload", "1000"));
        public int KomunikacjaCzasPrzerwyPrzyPonowieniu = 1000;
        public int KomunikacjaIloscPonowien = 3;
        public bool KomunikacjaKolejkaStatus = false;
        public bool IloscDanychDoWyslaniaLogowac = false;
        public bool DebugMode = Convert.ToBoolean(Ustawienie("DebugMode", "false"));

        private static string Ustawienie(string Klucz, string Domyslna)
        {
            string wartosc = ConfigurationManager.AppSettings[Klucz];
            return wartosc ?? Domyslna;
        }
    }
}
