/*
 * Signs strings and checks signatures with RSA over SHA-1, for YapSzyfrowanieKontroler through the
 * VpoEss6ECu9Jryb6Ka.SignatureProvider base. The key is the XML passed to the constructor, or,
 * when that string is empty, an XML key read from an embedded manifest resource of the executing
 * assembly. Data become bytes through ASCII encoding, and signatures travel as Base64 text: Sign
 * produces it and Verify takes it back in its Klucz argument. Each call builds a new
 * RSACryptoServiceProvider and stores it in rsa, replacing the previous one.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Signing
{
    internal sealed class RsaSigner : VpoEss6ECu9Jryb6Ka.SignatureProvider
    {
        private RSACryptoServiceProvider rsa;
        /// <summary>
        /// An empty string selects the embedded key; null is not equal to "", so a null key takes
        /// the explicit-key path.
        /// </summary>
        private string kluczXml;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RsaSigner(string KluczXML)
        {
            rsa = null;
            kluczXml = KluczXML;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateKeys()
        {
            // Always throws, so YapSzyfrowanieKontroler.GenerujKlucze has no working path with
            // this provider.
            throw new Exception("Generowanie kluczy nie jest obsługiwane.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Sign(string Dane)
        {
            if (kluczXml != "")
            {
                /// Jeżeli klucz podany w ciągu znaków to użyj go.
                return PodpiszKluczem(Dane);
            }
            else
            {
                /// Jeżeli brak ciągu klucza, skorzystaj z domyślnego klucza.
                return PodpiszKluczemWbudowanym(Dane);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PodpiszKluczem(string Dane)
        {
            rsa = new RSACryptoServiceProvider();
            // SignData needs the private parameters in this XML; a key that holds only the public
            // part can serve the verify path alone.
            rsa.FromXmlString(kluczXml);
            // ASCII turns every non-ASCII character into '?', so "zażółć" and "za????" give the
            // same bytes and therefore the same signature.
            byte[] dane = System.Text.Encoding.ASCII.GetBytes(Dane);
            // The signature is as long as the key modulus, for example 128 bytes for a 1024-bit
            // key, which Base64 encodes as 172 characters.
            byte[] podpis = rsa.SignData(dane, "SHA1");
            return Convert.ToBase64String(podpis);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PodpiszKluczemWbudowanym(string Dane)
        {
            Stream XmlStrumien;
            try
            {
                // GetManifestResourceStream returns null rather than throwing when the name is not
                // found, so a missing resource is not caught by this try and surfaces at the
                // StreamReader constructor instead.
                XmlStrumien = Assembly.GetExecutingAssembly().GetManifestResourceStream("Synenia.License.Generator.Prywatny.xml");
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu klucza prywatnego. \r\n" + ex.Message, ex);
            }

            StreamReader xmlOdczyt = new StreamReader(XmlStrumien);
            rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(xmlOdczyt.ReadToEnd());
            byte[] dane = System.Text.Encoding.ASCII.GetBytes(Dane);
            byte[] podpis = rsa.SignData(dane, "SHA1");
            xmlOdczyt.Close();
            XmlStrumien.Close();
            return Convert.ToBase64String(podpis);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Verify(string Dane, string Klucz)
        {
            if (kluczXml != "")
            {
                return WeryfikujKluczem(Dane, Klucz);
            }
            else
            {
                return WeryfikujKluczemWbudowanym(Dane, Klucz);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WeryfikujKluczem(string Dane, string Klucz)
        {
            rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(kluczXml);

            bool isFileOk = false;

            byte[] dane = System.Text.Encoding.ASCII.GetBytes(Dane);
            // FromBase64String throws FormatException on text that is not valid Base64, so a
            // malformed signature raises an exception instead of returning false.
            byte[] podpis = Convert.FromBase64String(Klucz);

            // VerifyData hashes the ASCII bytes with SHA-1 and checks them against the signature
            // using the key's public part, returning true only when they match the signed bytes.
            isFileOk = rsa.VerifyData(dane, "SHA1", podpis);
            return isFileOk;
        }
        /// <summary>
        /// Weryfikacja podpisu w oparciu o klucz wbudowany w bibliotekę.
        /// </summary>
        /// <param name="Dane">Dane, które mają podpis.</param>
        /// <param name="Klucz">Podpis</param>
        /// <returns>Status prawdziwości podpisu.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WeryfikujKluczemWbudowanym(string Dane, string Klucz)
        {
            Stream XmlStrumien;
            try
            {
                // Same resource as the signing path, so without an explicit key, signing and
                // verifying use one key pair.
                XmlStrumien = Assembly.GetExecutingAssembly().GetManifestResourceStream("Synenia.License.Generator.Prywatny.xml");
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu klucza prywatnego. \r\n" + ex.Message, ex);
            }

            StreamReader xmlOdczyt = new StreamReader(XmlStrumien);
            rsa = new RSACryptoServiceProvider();

            rsa.FromXmlString(xmlOdczyt.ReadToEnd());

            bool isFileOk = false;
            byte[] dane = System.Text.Encoding.ASCII.GetBytes(Dane);
            byte[] podpis = Convert.FromBase64String(Klucz);

            isFileOk = rsa.VerifyData(dane, "SHA1", podpis);
            xmlOdczyt.Close();
            XmlStrumien.Close();
            return isFileOk;
        }
    }
}
