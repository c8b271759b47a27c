// Stand-in for the shop's POS server (see Program.cs): the remoted object implementing
// POS.Serwer.Interfejsy.ISerwer from the same POS assembly the client uses.
using System;
using System.Data;
using System.IO;
using POS;
using POS.Serwer.Interfejsy;
using POS.Wspolne;

namespace PosSerwer
{
    public class POSSerwer : MarshalByRefObject, ISerwer
    {
        /// <summary>
        /// Tabele bazy konfiguracji (eksport BK); eksport BTC zawiera wszystkie tabele.
        /// </summary>
        public static readonly string[] TabeleKonfiguracji = { "Konfiguracja", "Stanowiska" };

        public static POSSerwer Instancja;

        private readonly DataSet _baza;
        private readonly string _katalogEksportu;
        private int _wersjaBTC;
        private int _wersjaBK;
        private readonly object _blokada = new object();

        private POSSerwer(DataSet baza, string katalogEksportu)
        {
            _baza = baza;
            _katalogEksportu = katalogEksportu;
            _wersjaBTC = OstatniaWersja("BTC");
            _wersjaBK = OstatniaWersja("BK");
        }

        public static void Uruchom(string plikBazy, string katalogEksportu)
        {
            DataSet baza = new DataSet();
            baza.ReadXml(plikBazy, XmlReadMode.ReadSchema);
            Directory.CreateDirectory(katalogEksportu);
            Instancja = new POSSerwer(baza, katalogEksportu);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void WykonajExportBTC(out int wersja, bool flaga)
        {
            lock (_blokada)
            {
                wersja = ++_wersjaBTC;
                Uzytki.SerializujDoBin(_baza.Copy(), SciezkaPliku("BTC", wersja));
            }
            Console.WriteLine("WykonajExportBTC -> " + wersja);
        }

        public void WykonajExportBK(out int wersja)
        {
            lock (_blokada)
            {
                wersja = ++_wersjaBK;
                DataSet bk = new DataSet(_baza.DataSetName);
                foreach (string tabela in TabeleKonfiguracji)
                    bk.Tables.Add(_baza.Tables[tabela].Copy());
                Uzytki.SerializujDoBin(bk, SciezkaPliku("BK", wersja));
            }
            Console.WriteLine("WykonajExportBK -> " + wersja);
        }

        public WyjscioweParametryMetod PobierzPlikBTC(KontekstWywolania kontekst, WejscioweParametryMetod parametry, bool flaga)
        {
            return PobierzPlik("BTC", kontekst, parametry);
        }

        public WyjscioweParametryMetod PobierzPlikBK(KontekstWywolania kontekst, WejscioweParametryMetod parametry, bool flaga)
        {
            return PobierzPlik("BK", kontekst, parametry);
        }

        private WyjscioweParametryMetod PobierzPlik(string rodzaj, KontekstWywolania kontekst, WejscioweParametryMetod parametry)
        {
            if (kontekst.IuAplikacji != Stale.IdentyfikatorAplikacjiSD)
                throw new NieprawidlowyIdentyfikatorAplikacjiException("Nieznany identyfikator aplikacji: " + kontekst.IuAplikacji);
            if (!kontekst.WersjaArchitektury.Equals(new Wersja(Wersja.WersjaArchitektury)))
                throw new NiezgodnaWersjaArchitektury("Wersja architektury klienta " + kontekst.WersjaArchitektury + ", serwera " + Wersja.WersjaArchitektury);

            int wersja = parametry.PrzekazywanaWersja[0];
            string sciezka = SciezkaPliku(rodzaj, wersja);
            Console.WriteLine("PobierzPlik" + rodzaj + " " + wersja + (File.Exists(sciezka) ? "" : " (brak pliku)"));
            if (!File.Exists(sciezka))
                return null;

            byte[] dane = File.ReadAllBytes(sciezka);
            WyjscioweParametryMetod wynik = new WyjscioweParametryMetod(wersja);
            wynik.CzyUdaloSieUstalicWersje = true;
            wynik.MD5 = Uzytki.ObliczMD5(dane);
            wynik.Buffer = dane;
            return wynik;
        }

        private string SciezkaPliku(string rodzaj, int wersja)
        {
            return Path.Combine(_katalogEksportu, rodzaj + "_" + wersja + ".bin");
        }

        private int OstatniaWersja(string rodzaj)
        {
            int ostatnia = 0;
            foreach (string plik in Directory.GetFiles(_katalogEksportu, rodzaj + "_*.bin"))
            {
                int wersja;
                if (int.TryParse(Path.GetFileNameWithoutExtension(plik).Substring(rodzaj.Length + 1), out wersja) && wersja > ostatnia)
                    ostatnia = wersja;
            }
            return ostatnia;
        }
    }
}
