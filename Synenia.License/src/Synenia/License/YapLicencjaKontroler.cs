using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Synenia.YapTools.Szyfrowanie;
using Synenia.YapTools.Hardware;
using System.Xml;
using System.Reflection;
using System.Runtime.CompilerServices;
using Synenia.License.Licencja;
using System.Globalization;
using LicenseModels;

namespace Synenia.License
{
    [Serializable]
    public sealed class YapLicencjaKontroler
    {

        private IYapLicencja _licencja;
        private string _fileName;
        private YapSzyfrowanieKontroler _yapSzyfrowanieKontroler;

        public static YapLicencjaKontroler Licencja
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return InstanceHolder.Instance; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLicencjaKontroler()
        {
            _fileName = "YapLicense.dat";
            string key = getPublicKey();
            _yapSzyfrowanieKontroler = new YapSzyfrowanieKontroler(key);
            odczytLicencji();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getPublicKey()
        {

            string result = "";
            string filePath = "";

#if DEBUG
            filePath = @"Synenia.License.Publiczny.xml";
#else
            filePath = @"Synenia.License.Publiczny.xml";
#endif

            Stream stream = null;
            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filePath);
            StreamReader tr1 = new StreamReader(stream);
            result = tr1.ReadToEnd();
            tr1.Close();
            stream.Close();

            return result;
        }

        /// <summary>
        /// First build Directory Path without the forward slash
        /// &quot;file:\&quot; and replace all the %20 with space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getAssemblyDirectory()
        {
            string codeBase = Assembly.GetEntryAssembly().Location;
            UriBuilder uri = new UriBuilder(codeBase);
            string result = "";
            result += Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void odczytLicencji()
        {

            _licencja = new LicenseData();

            string licensePath = "";
            licensePath += Path.Combine(getAssemblyDirectory(), _fileName);

            if (File.Exists(licensePath))
            {
                _licencja = odczyt(licensePath);

                if (Environment.ExitCode == 0)
                {
                    weryfikacjaLicencji();
                }
            }
            else
            {
                //zapis identyfikatora urzadzenia do pliku w przypadku braku licencji
                zapisIdentyfikatoraUrzadzenia();

                _licencja.Opis = "Brak pliku licencji.";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void zapisIdentyfikatoraUrzadzenia()
        {

            string filePath = getAssemblyDirectory() + "/HID.dat";

            if (!File.Exists(filePath))
            {
                string hid = identyfikatorUrzadzenia();

                StreamWriter file = new StreamWriter(filePath);
                file.Write(hid);
                file.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string napis(IYapLicencja _l)
        {

            IYapLicencja s = _l;

            string ogrCzas = "";
            DateTime ogrCzasDateTime = DateTime.MinValue;
            try
            {
                ogrCzas = s.OgraniczenieCzas;
                if (ogrCzas[2] == '.' && ogrCzas[5] == '.')
                {
                    CultureInfo ci = CultureInfo.CurrentCulture;
                    DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                    string[] ogrCzasTab = ogrCzas.Split('.');
                    ogrCzas = "";
                    ogrCzas += ogrCzasTab[2] + dtfi.DateSeparator;
                    ogrCzas += ogrCzasTab[1] + dtfi.DateSeparator;
                    ogrCzas += ogrCzasTab[0];
                    ogrCzasDateTime = DateTime.ParseExact(ogrCzas, "yyyy/MM/dd", CultureInfo.CurrentCulture);
                }
                else
                {
                    ogrCzasDateTime = DateTime.ParseExact(s.OgraniczenieCzas, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                }
            }
            catch
            {
                throw new Exception("Zły format daty w pliku licencji");
            }

            string _ogrCzas = "";
            _ogrCzas += ogrCzasDateTime.Year.ToString() + "-";
            if (ogrCzasDateTime.Month < 10)
                _ogrCzas += "0";
            _ogrCzas += ogrCzasDateTime.Month.ToString() + "-";
            if (ogrCzasDateTime.Day < 10)
                _ogrCzas += "0";
            _ogrCzas += ogrCzasDateTime.Day.ToString();


            string napis = "";

            napis += s.CzyKontrahentInstalacjaAdresNadpisac.ToString();
            napis += s.CzyOgraniczenieCzasuDzialania.ToString();
            napis += s.CzyOgraniczenieYapMAC.ToString();
            napis += s.CzyOgraniczenieYapUrzadzeniaIlosc.ToString();
            napis += s.DataInterfaceTyp.ToString();
            napis += s.HardwareID.ToString();
            napis += s.KontrahentInstalacjaAdresLinia1.ToString();
            napis += s.KontrahentInstalacjaAdresLinia2.ToString();
            napis += s.KontrahentNazwa.ToString();
            napis += s.KontrahentNIP.ToString();
            napis += _ogrCzas;
            napis += s.OgraniczenieYapUrzadzeniaIlosc.ToString();

            foreach (string str in s.OgraniczenieYapMACLista) { napis += str; }

            return napis;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IYapLicencja odczyt(string filepath)
        {

            IYapLicencja _iyl = new LicenseData();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filepath);
            XmlNode root = doc.SelectSingleNode("Licencja");

            _iyl.CzyOgraniczenieCzasuDzialania = Convert.ToBoolean(root.SelectSingleNode("CzyOgraniczenieCzasuDzialania").InnerText);
            _iyl.OgraniczenieCzas = root.SelectSingleNode("OgraniczenieCzas").InnerText;
            _iyl.HardwareID = root.SelectSingleNode("HID").InnerText;
            _iyl.KontrahentNazwa = root.SelectSingleNode("Firma").InnerText;
            _iyl.KontrahentNIP = root.SelectSingleNode("NIP").InnerText;
            _iyl.CzyKontrahentInstalacjaAdresNadpisac = Convert.ToBoolean(root.SelectSingleNode("CzyOgraniecznieInstalacjaAdres").InnerText);
            _iyl.KontrahentInstalacjaAdresLinia1 = root.SelectSingleNode("InstalacjaLinia1").InnerText;
            _iyl.KontrahentInstalacjaAdresLinia2 = root.SelectSingleNode("InstalacjaLinia2").InnerText;
            _iyl.CzyOgraniczenieYapMAC = Convert.ToBoolean(root.SelectSingleNode("CzyOgraniczenieMAC").InnerText);

            XmlNode xnML = root.SelectSingleNode("MACLista");

            _iyl.OgraniczenieYapMACLista.Clear();
            foreach (XmlNode mac in xnML.SelectNodes("MAC"))
            {
                _iyl.OgraniczenieYapMACLista.Add(mac.InnerText);
            }

            _iyl.CzyOgraniczenieYapUrzadzeniaIlosc = Convert.ToBoolean(root.SelectSingleNode("CzyOgraniczenieUrzadzeniaIlosc").InnerText);
            _iyl.OgraniczenieYapUrzadzeniaIlosc = Convert.ToInt32(root.SelectSingleNode("OgraniczenieUrzadzeniaIlosc").InnerText);
            _iyl.DataInterfaceTyp = (YapLicencjaDaneInterfaceTyp)Enum.Parse(typeof(YapLicencjaDaneInterfaceTyp), root.SelectSingleNode("DataInterface").InnerText);

            string liReinj = napis(_iyl);
            string keyRead = root.SelectSingleNode("KeySecure").InnerText;

            if (!_yapSzyfrowanieKontroler.Weryfikuj(YapSzyfrowanieTyp.RSA, liReinj, keyRead))
            {
                _iyl.Opis += "Błąd weryfikacji licencji: brak zgodności kluczy RSA." + Environment.NewLine;
                _iyl.Opis += "|" + liReinj + "|" + Environment.NewLine;
                Environment.ExitCode = 1;
            }


            if (_iyl.CzyOgraniczenieYapMAC)
            {
                for (int i = 0; i < _iyl.OgraniczenieYapMACLista.Count; i++)
                {
                    _iyl.OgraniczenieYapMACLista[i] = _iyl.OgraniczenieYapMACLista[i].ToUpper();
                }
            }

            return _iyl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void weryfikacjaLicencji()
        {

            if (_licencja.CzyOgraniczenieCzasuDzialania)
            {

                string ogrCzas = "";
                DateTime ogrCzasDateTime = DateTime.MinValue;
                try
                {
                    ogrCzas = _licencja.OgraniczenieCzas;
                    if (ogrCzas[2] == '.' && ogrCzas[5] == '.')
                    {
                        CultureInfo ci = CultureInfo.CurrentCulture;
                        DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                        string[] ogrCzasTab = ogrCzas.Split('.');
                        ogrCzas = "";
                        ogrCzas += ogrCzasTab[2] + dtfi.DateSeparator;
                        ogrCzas += ogrCzasTab[1] + dtfi.DateSeparator;
                        ogrCzas += ogrCzasTab[0];
                        ogrCzasDateTime = DateTime.ParseExact(ogrCzas, "yyyy/MM/dd", CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        ogrCzasDateTime = DateTime.ParseExact(_licencja.OgraniczenieCzas, "yyyy-MM-dd", CultureInfo.CurrentCulture);
                    }
                }
                catch
                {
                    throw new Exception("Zły format daty w pliku licencji");
                }

                int dateComp = DateTime.Compare(ogrCzasDateTime.AddDays(1D), DateTime.Now);

                if (dateComp < 0)
                {
                    _licencja.Opis = "Przekroczenie daty ważności licencji.";
                    Environment.ExitCode = 2;
                    return;
                }
            }

            if (_licencja.HardwareID != "")
            {
                string hidOdczytany = identyfikatorUrzadzenia();
                if (_licencja.HardwareID != hidOdczytany)
                {
                    _licencja.Opis = "Brak zgodności HID urządzenia.";
                    Environment.ExitCode = 3;
                    return;
                }
            }
            _licencja.Aktywna = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string identyfikatorUrzadzenia()
        {
            string result = "";

            try
            {
                string cpu = YapHardwareKontroler.CPU();
                string hdd = YapHardwareKontroler.HDD();
                result = cpu + hdd;
            }
            catch (Exception ex)
            {
                _licencja.Opis = "Błąd oczytu HID urządzenia: " + ex.Message + ".";
            }

            return result;
        }

        public IYapLicencja LicencjaDane
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_licencja == null)
                    odczytLicencji();
                return _licencja;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SignLibraryKey(string _KeyInTmp)
        {
            string result = "";

            string sPrivateKey = "";
            string sPrivateFilePath = "";

#if DEBUG
            sPrivateFilePath = @"Synenia.License.Prywatny.xml";
#else
            sPrivateFilePath = @"Synenia.License.Prywatny.xml";
#endif

            Stream streamPublic = null;
            streamPublic = Assembly.GetExecutingAssembly().GetManifestResourceStream(sPrivateFilePath);
            StreamReader tr1 = new StreamReader(streamPublic);
            sPrivateKey = tr1.ReadToEnd();
            tr1.Close();
            streamPublic.Close();

            CspParameters cp = new CspParameters();
            cp.Flags = CspProviderFlags.UseMachineKeyStore;
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(cp);

            RSA.FromXmlString(sPrivateKey);

            byte[] toSign = System.Text.Encoding.ASCII.GetBytes(_KeyInTmp);
            byte[] sign = RSA.SignData(toSign, "SHA1");
            result = Convert.ToBase64String(sign);

            if (!RSA.VerifyData(toSign, "SHA1", sign))
            {
                throw new Exception("Błąd generowanie klucza weryfikacji bibloteki.");
            }
            return result;
        }

        //class for YapLicenceKontroler Singleton
        internal class InstanceHolder
        {
            internal static readonly YapLicencjaKontroler Instance;

            static InstanceHolder()
            {
                Instance = new YapLicencjaKontroler();
            }
        }
    }
}
