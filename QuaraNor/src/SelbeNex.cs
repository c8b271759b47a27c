/*
 * Keeps a terminal's credentials in a per-tid XML store file: a client certificate with its
 * private key, a pinned server certificate and an optional voucher key. ImportFromServer makes an
 * RSA key pair, sends a PEM PKCS#10 request with a MAC to a SOAP service, and builds a PKCS#12
 * from the returned certificate and the key. It then protects the secrets with DPAPI machine scope
 * and writes the file marked "L". ImportFromFile turns a file marked "N" into an "L" file the same
 * way. Load reads an "L" file back and must run before DecryptEVoucher or any TLS check, since
 * both use what it sets.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using QuaraNor.Management;
using QuaraNor.WsRefCertIssue;

using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using System.Linq;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;

namespace QuaraNor
{
    class SelbeNex
    {
        /// <summary>
        /// Set only by Load; the TLS callback compares the chain root against it, so Load must run
        /// before a connection is checked.
        /// </summary>
        X509Certificate2 server_auth_cert;
        /// <summary>
        /// Set by Load only when the stored value is non-empty; DecryptEVoucher requires exactly 16
        /// bytes.
        /// </summary>
        byte[] evoucher_key;

        internal string tid { get; private set; }
        internal string oid { get; private set; }
        internal X509Certificate2 client_auth_cert { get; private set; }

        /// <summary>
        /// For example tid "12345678" gives certstore_12345678.xml inside the directory.
        /// </summary>
        private static string GetFileName(string tid, string directory)
        {
            return Path.Combine(directory, string.Format("certstore_{0}.xml", tid));
        }

        private string store_file_name;

        internal SelbeNex(string tid, string directory)
        {
            this.tid = tid;
            this.store_file_name = GetFileName(tid, directory);

            // The callback is process-wide and is added only when none is set, so the first
            // instance's closure decides the pinned certificate for all later instances.
            if (System.Net.ServicePointManager.ServerCertificateValidationCallback == null)
                System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (object se, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors sslerror)
                {
                    X509Chain custom_chain = new X509Chain();
                    // Chain errors from the default check are ignored, but every element must be
                    // within its validity period and the last element, the root, must have the
                    // pinned thumbprint.
                    custom_chain.Build(new X509Certificate2(cert));

                    // The pinned root need not be in the machine's store: its chain errors are left to the pin.
                    return (sslerror & ~System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.None
                        && custom_chain.ChainStatus.All(status => (status.Status & X509ChainStatusFlags.NotTimeValid) == 0)
                        && custom_chain.ChainElements[custom_chain.ChainElements.Count - 1].Certificate.Thumbprint == this.server_auth_cert.Thumbprint;
                };

        }

        /// <summary>
        /// Decrypts a hex voucher in two steps with two-key 3DES in ECB mode: a key derived from
        /// tid decrypts the stored key, which then decrypts the voucher. The result is the digits
        /// up to a 0x80 marker, or an empty string if any other byte comes first.
        /// </summary>
        internal String DecryptEVoucher(String encrypted_voucher)
        {
            if (evoucher_key.Length != 16)
                throw new Exception("Nieprawidłowa długość klucza");

            // Reads two hex digits at each even offset, so "0A1B" gives {0x0A, 0x1B}; an
            // odd-length string makes the last Substring throw.
            var bytes = Enumerable.Range(0, encrypted_voucher.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(encrypted_voucher.Substring(x, 2), 16))
                .ToArray();

            // 3DES works on 8-byte blocks, so the cryptogram must be whole blocks.
            if (bytes.Length % 8 != 0)
                throw new Exception("Nieprawidłowa długość kryptogramu");

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.Zeros;

            // create temporary key - part of algorithm
            byte[] tmpkey = new byte[16];
            // tid needs at least 8 characters; each keeps only its low byte, so '1' (0x31) gives
            // 0x31 at i and its complement 0xCE at i + 8.
            for (int i = 0; i < 8; i++)
            {
                tmpkey[i] = (byte)tid[i];
                tmpkey[i + 8] = (byte)(~tmpkey[i]);
            }

            // key decryption
            byte[] evoucher_key_dec = new byte[evoucher_key.Length];
            // ECB ignores the IV; a 16-byte key selects two-key 3DES.
            tdes.CreateDecryptor(tmpkey, tdes.IV).TransformBlock(evoucher_key, 0, evoucher_key.Length, evoucher_key_dec, 0);

            // voucher decryption
            byte[] result = new byte[bytes.Length];
            tdes.CreateDecryptor(evoucher_key_dec, tdes.IV).TransformBlock(bytes, 0, bytes.Length, result, 0);

            StringBuilder clean_voucher = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                // Without a 0x80 byte every byte must be a digit, so trailing zero bytes make the
                // result empty.
                if (result[i] == 0x80)
                    break;

                if (!char.IsDigit((char)result[i]))
                    return string.Empty;

                clean_voucher.Append((char)result[i]);
            }

            return clean_voucher.ToString();
        }

        /// <summary>
        /// The file must exist at the constructor's path, every selected node must be present, and
        /// the stored tid must equal this instance's tid.
        /// </summary>
        internal void Load()
        {
            XPathDocument document = new XPathDocument(store_file_name);
            XPathNavigator navigator = document.CreateNavigator();

            if (navigator.SelectSingleNode("/security/identity/tid").Value != tid)
                throw new Exception("Nieprawidłowy numer tid");

            if (navigator.CreateNavigator().SelectSingleNode("/security/@encrypt_type").Value != "L")
                throw new Exception("Nieprawidłowy typ szyfrowania pliku");

            oid = navigator.SelectSingleNode("/security/identity/oid").Value;
            // client_auth holds a PKCS#12 with the private key, protected for the local machine,
            // so only a process on the same machine can unprotect it.
            client_auth_cert = new X509Certificate2(ProtectedData.Unprotect(Convert.FromBase64String(navigator.SelectSingleNode("/security/client_auth").Value), null, DataProtectionScope.LocalMachine));
            server_auth_cert = new X509Certificate2(Convert.FromBase64String(navigator.SelectSingleNode("/security/server_auth").Value));

            var evoucher_b64 = navigator.SelectSingleNode("/security/evoucher_key").Value;

            if (evoucher_b64.Length > 0)
            {
                evoucher_key = ProtectedData.Unprotect(Convert.FromBase64String(evoucher_b64), null, DataProtectionScope.LocalMachine);
            }

        }
        /// <summary>
        /// The file is named from this.tid and config.files_path, while Load reads the path built
        /// in the constructor, so the two directories must be the same for Load to find it.
        /// </summary>
        internal void ImportFromServer(IAppManagement appPosManagement, ConfigurationBatch config)
        {
            string filename = GetFileName(tid, config.files_path);
            // The old store is removed before the request, so if the service call fails no store
            // file is left.
            if (File.Exists(filename))
                File.Delete(filename);

            // generacja klucza
            AsymmetricCipherKeyPair kp = generateKeyPair();

            // utworzenie pkcs#10
            ReqestData request_data = new ReqestData();
            request_data.tid = this.tid;
            request_data.pkcs10 = generatePkcs10(tid, kp);
            // The MAC is taken over the SHA-256 of the exact PEM bytes that are sent, with the
            // first argument set to 0.
            request_data.mac = appPosManagement.ComputeMAC(0, SHA256.Create().ComputeHash(request_data.pkcs10));

            ICertIssue cert_issue = new CertIssueClient(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(config.app_main_ws_address.AbsoluteUri));

            CryptData crypt_data = cert_issue.GetCryptData(request_data);

            byte[] pkcs12_data = generatePKCS12(crypt_data.client_auth_cert, kp);

            string encoded_client_auth = Convert.ToBase64String(ProtectedData.Protect(pkcs12_data, null, DataProtectionScope.LocalMachine));
            string encoded_evkey_enc = string.Empty;

            // When the service sends no encrypted key, the element is written empty, and Load then
            // leaves evoucher_key unset.
            if (crypt_data.ev_key_enc != null)
            {
                var decrypted_ev_key = RsaDecryptWithPrivate(crypt_data.ev_key_enc, kp);
                encoded_evkey_enc = Convert.ToBase64String(ProtectedData.Protect(decrypted_ev_key, null, DataProtectionScope.LocalMachine));
            }

            var x_doc = new System.Xml.XmlDocument();
            var el_document = x_doc.AppendChild(x_doc.CreateElement("security"));
            el_document.Attributes.Append(x_doc.CreateAttribute("encrypt_type")).Value = "L";
            // Local time as 14 digits, year first, for example 20240131235959.
            el_document.Attributes.Append(x_doc.CreateAttribute("create_date")).Value = DateTime.Now.ToString("yyyyMMddHHmmss");

            var el_identity = el_document.AppendChild(x_doc.CreateElement("identity"));
            el_identity.AppendChild(x_doc.CreateElement("tid")).InnerText = crypt_data.tid;
            el_identity.AppendChild(x_doc.CreateElement("oid")).InnerText = crypt_data.oid;

            el_document.AppendChild(x_doc.CreateElement("client_auth")).InnerText = encoded_client_auth;
            el_document.AppendChild(x_doc.CreateElement("server_auth")).InnerText = Convert.ToBase64String(crypt_data.server_auth_cert);
            el_document.AppendChild(x_doc.CreateElement("evoucher_key")).InnerText = encoded_evkey_enc;

            x_doc.Save(filename);
        }

        /// <summary>
        /// Converts a file whose blobs are plain base64 ("N") into the machine-protected form
        /// ("L"). Both blobs are decoded before the type check, so bad base64 throws
        /// FormatException even for an "R" file. The output name uses the tid inside the file, not
        /// the source file name.
        /// </summary>
        internal static void ImportFromFile(string filename, string password, string directory)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(filename);

            var _encrypt_type = doc.SelectSingleNode("/security/@encrypt_type").Value;
            var _client_auth_crt = Convert.FromBase64String(doc.SelectSingleNode("/security/client_auth").InnerText);
            var _evoucher_key = Convert.FromBase64String(doc.SelectSingleNode("/security/evoucher_key").InnerText);

            if (_encrypt_type == "R")
                throw new NotSupportedException();
            else if (_encrypt_type != "N")
                throw new Exception("Nieprawidłowy typ szyfrowania pliku");

            doc.SelectSingleNode("/security/client_auth").InnerText = Convert.ToBase64String(ProtectedData.Protect(_client_auth_crt, null, DataProtectionScope.LocalMachine));
            doc.SelectSingleNode("/security/evoucher_key").InnerText = Convert.ToBase64String(ProtectedData.Protect(_evoucher_key, null, DataProtectionScope.LocalMachine));

            doc.SelectSingleNode("/security/@encrypt_type").Value = "L";

            doc.Save(GetFileName(doc.SelectSingleNode("/security/identity/tid").InnerText, directory));
        }

        private AsymmetricCipherKeyPair generateKeyPair()
        {
            IAsymmetricCipherKeyPairGenerator kpg = GeneratorUtilities.GetKeyPairGenerator("RSA");
            // Public exponent 65537, 1024-bit modulus, prime certainty 25.
            RsaKeyGenerationParameters kgp = new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), 1024, 25);
            kpg.Init(kgp);

            return kpg.GenerateKeyPair();
        }

        /// <summary>
        /// Only the CN ("TID." plus tid) varies; the other subject fields are fixed. The RDN order
        /// follows the Hashtable key order.
        /// </summary>
        private byte[] generatePkcs10(string tid, AsymmetricCipherKeyPair key_pair)
        {
            IDictionary signattr = new Hashtable();
            signattr.Add(X509Name.CN, "TID." + tid);
            signattr.Add(X509Name.C, "PL");
            signattr.Add(X509Name.O, "Example Payments S.A.");
            signattr.Add(X509Name.L, "Exampleville");
            signattr.Add(X509Name.ST, "Podkarpackie");
            signattr.Add(X509Name.EmailAddress, "terminal@payments.example");

            X509Name attrs = new X509Name(new ArrayList(signattr.Keys), signattr);
            Pkcs10CertificationRequest createdkey = new Pkcs10CertificationRequest("SHA1withRSA", attrs, key_pair.Public, null, key_pair.Private);

            // Returns ASCII PEM bytes; these same bytes are hashed for the MAC and sent in the
            // request.
            return System.Text.Encoding.ASCII.GetBytes(MakeCertStructure(createdkey.GetEncoded(), "CERTIFICATE REQUEST"));
        }

        private string MakeCertStructure(byte[] certData, string type)
        {
            string Base64String = Convert.ToBase64String(certData);
            // The base64 is written as one line between the BEGIN and END lines, for example
            // "-----BEGIN CERTIFICATE-----", newline, base64, newline, "-----END
            // CERTIFICATE-----".
            return String.Format("-----BEGIN {0}-----{1}{2}{3}-----END {0}-----", type, Environment.NewLine, Base64String, Environment.NewLine);
        }

        /// <summary>
        /// Wraps the DER certificate as PEM so PemReader can parse it, then stores it with the
        /// private key under the alias "Terminal".
        /// </summary>
        private byte[] generatePKCS12(byte[] certData, AsymmetricCipherKeyPair keyPair)
        {
            Pkcs1Encoding eng = new Pkcs1Encoding(new RsaEngine());
            string b64certStruct = MakeCertStructure(certData, "CERTIFICATE");

            Org.BouncyCastle.X509.X509Certificate cert;
            using (StringReader reader = new StringReader(b64certStruct))
                cert = (Org.BouncyCastle.X509.X509Certificate)new PemReader(reader).ReadObject();


            Pkcs12Store store = new Pkcs12Store();

            AsymmetricKeyParameter privateKey = keyPair.Private;
            X509CertificateEntry entry = new X509CertificateEntry(cert);
            // The chain holds only the leaf certificate.
            store.SetKeyEntry("Terminal", new AsymmetricKeyEntry(privateKey), new X509CertificateEntry[] { entry });

            byte[] pkcs12data = null;
            using (MemoryStream ms = new MemoryStream())
            {
                store.Save(ms, new char[0], new SecureRandom()); // parametr 3: SecureRandom 
                pkcs12data = ms.ToArray();
                // Re-encoded with definite lengths, using the same empty password that Load relies
                // on when it opens the PKCS#12 without one.
                pkcs12data = Pkcs12Utilities.ConvertToDefiniteLength(pkcs12data, new char[0]);
            }

            return pkcs12data;
        }

        /// <summary>
        /// PKCS#1 v1.5 decryption with the private key of the pair sent in the request; the input
        /// must be a single block, at most 128 bytes for a 1024-bit key.
        /// </summary>
        byte[] RsaDecryptWithPrivate(byte[] encData, AsymmetricCipherKeyPair keyPair)
        {
            Pkcs1Encoding eng = new Pkcs1Encoding(new RsaEngine());
            eng.Init(false, keyPair.Private); // a tutaj nie klucz publiczny się wczytuje!!
            return eng.ProcessBlock(encData, 0, encData.Length);
        }
    }
}
