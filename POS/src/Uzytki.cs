using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Data;
using System.Linq;
using System.Security.Cryptography;

namespace POS
{
    /// <summary>
    /// Biblioteka czesto uzywanych funkcji.
    /// Naley jej uzywa zamiast tworzy kod funkcji od nowa.
    /// Pierwsze stworzenie funkcji nie jest az tak problematyczne (zakladajc, e nie zapuci pierwszego lepszego google;)
    /// ale wielokrotne zaimplementowanie tego samego wyraenia w kodzie jest po prostu niedopuszczalne.
    /// </summary>
    public static class Uzytki
    {
        /// <summary>
        /// Obiekt implementujacy wyrazenie rozwiazkowe wyznaczaj cego hasz md5.
        /// </summary>
        private static MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

        /// <summary>
        /// Uniwersalna metoda obliczajaca MD5.
        /// </summary>
        /// <param name="buffer"></param>
        public static byte[] ObliczMD5Bytes(byte[] buffer)
        {
            return MD5.ComputeHash(buffer);
        }

        /// <summary>
        /// Uniwersalna metoda obliczajaca MD5.
        /// </summary>
        /// <param name="buffer"></param>
        public static string ObliczMD5(byte[] buffer)
        {
            MD5.ComputeHash(buffer);
            if (MD5.Hash != null)
                return System.Convert.ToBase64String(MD5.Hash);
            else
                return null;            
        }

        /// <summary>
        /// Uniwersalna metoda obliczajaca MD5 pliku.
        /// </summary>
        /// <param name="sciezka"></param>
        public static string ObliczMD5(string sciezka)
        {
            byte[] dane = new byte[0];
            FileStream file = null;

            try
            {
                file = new FileStream(sciezka, FileMode.Open, FileAccess.Read);
                dane = new byte[file.Length];

                file.Read(dane, 0, (int)file.Length);
            }
            finally { if (file != null) file.Close(); }

            return ObliczMD5(dane);
        }

        /// <summary>
        /// Metoda deserializuje/odczytuje obiekt z XMLa.
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="nazwaPliku">Nazwa pliku z XMLem</param>
        /// <returns>w przypadku porazki zwraca NULL</returns>
        public static object DeserializujXML(Type typ, string nazwaPliku)
        {
            if (!File.Exists(nazwaPliku))
                return null;

            XmlSerializer typSer = new XmlSerializer(typ);
            XmlTextReader reader = new XmlTextReader(nazwaPliku);
            reader.XmlResolver = null;
            
            try
            {
               return typSer.Deserialize(reader);
            }
            finally { reader.Close(); }
        }

        /// <summary>
        /// Metoda deserializuje/odczytuje obiekt z XMLa.
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="str">Tresc z XMLem</param>
        /// <returns>w przypadku porazki zwraca NULL</returns>
        public static object DeserializujXMLToStr(Type typ, string str)
        {
            XmlSerializer typSer = new XmlSerializer(typ);
            MemoryStream ms = new MemoryStream(StringToUTF8ByteArray(str));
            XmlTextReader reader = new XmlTextReader(ms);
            reader.XmlResolver = null;
            //Ten wiersz usuwa zamiana spacji danych (obi[spacja][spacja]) na 1 spacje (obi[spacja])
            reader.Normalization = false;
            try
            {
                return typSer.Deserialize(reader);
            }
            finally {ms.Close(); reader.Close(); }
        }

        public static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] byteArray = encoding.GetBytes(pXmlString);
	
	    return byteArray;
        }

        /// <summary>
        /// Metoda deserializuje/odczytuje obiekt z binarki.
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku z binarka</param>
        /// <returns>w przypadku porazki zwraca NULL</returns>
        public static object DeserializujBin(string nazwaPliku)
        {
            //Wyjatek ArgumentException byc moze sygnalizuje, ze dany plik nie istnieje.
            BinaryFormatter bf = new BinaryFormatter();

            if (!File.Exists(nazwaPliku))
                return null;

            //Wyjatek UnauthorizedAccessException oznacza, ze dostep do pliku jest juz zablokowany (wykorzystanie po raz wtory tego samego obiektu FileStreamu;)
            FileStream fs = new FileStream(nazwaPliku, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);            

            try
            {
                return bf.Deserialize(fs);
            }
            finally { fs.Close(); }            
        }

        /// <summary>
        /// Metoda serializuje/zapisuje obiekt do pliku binarnego
        /// </summary>
        /// <param name="obiekt">Obiekt do zserializowania</param>
        /// <param name="nazwaPliku">Nazwa pliku wyjsciowego</param>
        public static void SerializujDoBin(object obiekt, string nazwaPliku)
        {
            if (obiekt == null) return;

            if (obiekt is DataSet)
                //Formatuje zbior do binarki
                (obiekt as DataSet).RemotingFormat = System.Data.SerializationFormat.Binary;

            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = new FileStream(nazwaPliku, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);

            try
            {
                bf.Serialize(fs, obiekt);
            }
            finally { fs.Close(); }
        }

        /// <summary>
        /// Metoda serializuje/zapisuje do XMLa.
        /// </summary>
        /// <param name="obiekt">Obiekt do zserializowania</param>
        /// <param name="nazwaPliku">Nazwa pliku wyjsciowego</param>
        public static void SerializujDoXml(object obiekt, string nazwaPliku)
        {
            if (obiekt == null) return;

            XmlSerializer xs = new XmlSerializer(obiekt.GetType(), "");
            XmlTextWriter wri = new XmlTextWriter(nazwaPliku, null);

            wri.Formatting = Formatting.Indented;

            try
            {
                xs.Serialize(wri, obiekt);
            }
            finally { wri.Close(); }
        }

        public static string SerializujObjDoXml(object obiekt)
        {
            if (obiekt == null) return "";

            XmlSerializer xs = new XmlSerializer(obiekt.GetType(), "");
            MemoryStream ms = new MemoryStream();

            try
            {
                xs.Serialize(ms, obiekt);

                return UTF8ByteArrayToString(ms.ToArray());
            }
            finally { ms.Close(); }
        }

        private static string UTF8ByteArrayToString(byte[] bytes)
        {
            char[] charArray = System.Text.Encoding.UTF8.GetChars(bytes);

            return new string(charArray);
        }
       

        /// <summary>
        /// Metoda zaokraglajaca kwote do 0.01
        /// </summary>
        public static decimal Zaokroglij(decimal liczba)
        {
            return decimal.Round(liczba, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Funkcja deszyfrujaca podane haslo
        /// </summary>
        /// <param name="zakodowanyLancuch">Zaszyfrowany 3DES i BASE64 lancuch do rozkodowania</param>
        /// <returns>Zwraca rozkodowane bajty zapisane w BASE64.</returns>
        public static string DeszyfrujDes(string zakodowanyLancuch)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            using (des)
            {
                des.IV = Convert.FromBase64String(Stale.DesIVBase64String);
                des.Key = Convert.FromBase64String(Stale.DesKeyBase64String);
                
                byte[] zakodowanyBajtTablic = Convert.FromBase64String(zakodowanyLancuch);

                return Convert.ToBase64String(des.CreateDecryptor().TransformFinalBlock(zakodowanyBajtTablic, 0, zakodowanyBajtTablic.Length));
            }
        }

        public static string SzyfrujDes(string lancuchDoKodowania)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            using (des)
            {
                des.IV = Convert.FromBase64String(Stale.DesIVBase64String);
                des.Key = Convert.FromBase64String(Stale.DesKeyBase64String);

                byte[] zakodowanyBajtTablic = Encoding.UTF8.GetBytes(lancuchDoKodowania);

                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(zakodowanyBajtTablic, 0, zakodowanyBajtTablic.Length));
            }
        }

        /// <summary>
        /// Funkcja liczaca CRC32.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static UInt32 ComputeChecksum(byte[] bytes, UInt32[] table)
        {
            UInt32 crc = 0xffffffff;

            for (int i = 0; i < bytes.Length; i++)
            {
                byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (crc >> 8) ^ table[index];
            }

            return ~crc;
        }

        /// <summary>
        /// Funkcja tworzy tablice wartosci do obliczania CRC32.
        /// </summary>
        /// <returns></returns>
        public static UInt32[] Crc32()
        {
            UInt32[] crc32Table;
            UInt32 ulPolynomial = 0xEDB88320;

            crc32Table = new UInt32[256];
            // 256 values representing ASCII character codes.
            UInt32 dwCrc = 0;

            for (int i = 0; i < crc32Table.Length; i++)
            {
                dwCrc = Convert.ToUInt32(i);

                for (byte j = 8; j > 0; j--)
                {
                    if ((dwCrc & 1) == 1)
                    {
                        dwCrc = (dwCrc >> 1) ^ ulPolynomial;
                    }
                    else
                    {
                        dwCrc >>= 1;
                    }
                }

                crc32Table[i] = dwCrc;
            }

            return crc32Table;
        }

        /// <summary>
        /// Metoda zapisuje informacje o bledzie w dziennym pliku logu
        /// </summary>
        /// <param name="mes">Tresc komunikatu w logu</param>
        public static void ZapiszDoPliku(string mes)
        {
            try
            {
                StreamWriter streamWriter = System.IO.File.AppendText(SciezkaPlikuLog(DateTime.Now));
                streamWriter.WriteLine(DateTime.Now.ToString() + ": " + mes);

                streamWriter.Close();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Nowa wersja pliku LOG ma wyglad: TymczasowyLog_YYYY_MM_DD.txt
        /// </summary>
        public static string NazwaPlikuLog()
        {
            return NazwaPlikuLog(DateTime.Now);
        }

        /// <summary>
        /// Nowa wersja pliku LOG ma wyglad: TymczasowyLog_YYYY_MM_DD.txt
        /// </summary>
        public static string NazwaPlikuLog(DateTime data)
        {
            return Stale.TymczasowyLogTxt + "_" + Konwerter.FormatujDate(data) + ".txt";
        }

        public static string SciezkaPlikuLog(DateTime data)
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + NazwaPlikuLog(data);
        }
    }
}
