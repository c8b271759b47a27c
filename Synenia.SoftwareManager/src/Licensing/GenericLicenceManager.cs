/*
 * Loads a licence string, decodes it from Base62 into XML, deserializes it and checks it against
 * the product name, an RSA public key, this machine's hardware id, an expiry date and a remote
 * revocation status. LoadAsync and LoadFromServerAsync both end in LoadInternal, which replaces
 * the stored licence and its error list together, while ClearLicence resets them to no licence and
 * a single NoLicense error. The readers (Licence, IsLicenseValid, Errors, LicenceId,
 * GetLicenceInfo) only look at this stored state. Licence copies it into a new TLicenceObj and
 * fills properties marked with LicenceParameterAttribute from the licence parameters. Revoked ids
 * go into a static cache, which C# keeps separately for each closed generic type of this class.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Synenia.SoftwareManager.Licensing.Utils;
using Synenia.SoftwareManager.Utils;

namespace Synenia.SoftwareManager.Licensing
{
    sealed class LicenceManager<TLicence, TLicenceObj> : ILicenceManager, ILicenceManager<TLicence>
        where TLicence : ILicence
        where TLicenceObj : Licence, TLicence, new()
    {

        /// <summary>
        /// 86390 seconds, ten seconds short of one day, compared in the Licence getter against the
        /// time since _lastValidation.
        /// </summary>
        static readonly int RevalidateInterval = 60 * 60 * 24 - 10;
        static readonly object _mutex = new object();
        private readonly RSA _publicKey;
        private readonly string _apiUrl;

        /// <summary>
        /// Set at the end of each Validate on a non-null licence; it holds DateTime.MinValue until
        /// the first validation.
        /// </summary>
        DateTime _lastValidation;
        readonly string _productName;
        /// <summary>
        /// Licence ids the server reported as revoked or deleted. Once an id is here,
        /// CheckWasRevoked returns true without a network call, and this class never removes
        /// entries.
        /// </summary>
        static ConcurrentDictionary<string, bool> _invalidKeysCache = new ConcurrentDictionary<string, bool>();
        Licence _loadedLicence;
        /// <summary>
        /// Replaced as a whole rather than changed in place; Errors hands out copies.
        /// </summary>
        List<LicenceError> _errors;
        /// <summary>
        /// Hardware id cached by GetHid; null until first requested.
        /// </summary>
        string _hid;
        public string ProductName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _productName; } }
        /// <summary>
        /// The product name is trimmed and lower-cased so Validate can compare it with the
        /// licence's product the same way; for example " MyApp " is stored as "myapp". A blank name
        /// or a null key throws. The API base gets a trailing slash so that relative paths such as
        /// "v2/status" can be appended. ClearLicence at the end makes a new manager report
        /// NoLicense until something is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal LicenceManager(string productName, RSA publicKey, string apiUrl = null)
        {
            _errors = new List<LicenceError>();
            if (String.IsNullOrWhiteSpace(productName))
            {
                throw new ArgumentNullException("productName");
            }

            _productName = productName.Trim().ToLowerInvariant();
            _publicKey = publicKey ?? throw new ArgumentNullException("publicKey");
            // A blank apiUrl falls back to a built-in base address, read by reversing an embedded
            // string and Base64-decoding it as UTF-8.
            var m = !string.IsNullOrWhiteSpace(apiUrl) ? apiUrl : Encoding.UTF8.GetString(Convert.FromBase64String(new string(("==QCsVVDMUltWdNdGI3VkWSdFJp4WM0dlMhlWdNdGI3VkWSdFJp4WM").Reverse().ToArray())));
            if (!m.EndsWith("/"))
            {
                m += "/";
            }

            _apiUrl = m;
            ClearLicence();
        }
        /// <summary>
        /// Accepts the key as &lt;RSAKeyValue&gt; XML, as Base64 of that XML, or off Unix as a
        /// Base64 CSP blob. On Unix only the XML forms are used, loaded into RSAOpenSsl; elsewhere
        /// ImportCspBlob is tried first and XML is the fallback. FromXmlString2 is used when the
        /// platform throws PlatformNotSupportedException for FromXmlString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal static RSA GetPublicKey(string publicKey)
        {
            // This decode runs before any branch, so input that is not valid Base64 throws
            // FormatException here.
            var keyBytes = Convert.FromBase64String(publicKey);

            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                var provider = new RSAOpenSsl();
                var k = publicKey;
                if (!publicKey.Contains("<RSAKeyValue>"))
                {
                    k = Encoding.UTF8.GetString(keyBytes);
                }

                try
                {
                    provider.FromXmlString(k);
                }
                catch (PlatformNotSupportedException)
                {
                    provider.FromXmlString2(k);
                }

                return provider;
            }

            RSACryptoServiceProvider pkWin = new RSACryptoServiceProvider(new CspParameters());
            try
            {
                pkWin.ImportCspBlob(keyBytes);
            }
            catch
            {
                var k = publicKey;
                if (!publicKey.Contains("<RSAKeyValue>"))
                {
                    k = Encoding.UTF8.GetString(keyBytes);
                }

                try
                {
                    pkWin.FromXmlString(k);
                }
                catch (PlatformNotSupportedException)
                {
                    pkWin.FromXmlString2(k);
                }
            }

            return pkWin;
        }
        /// <summary>
        /// Blank input clears the stored licence instead of failing. Any exception from decoding,
        /// XML parsing, signature checking or cancellation is replaced by a LicenceException with a
        /// fixed message, so the inner cause does not reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task LoadAsync(string licence, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                var licenceData = GetLicenceData(licence);
                if (String.IsNullOrWhiteSpace(licenceData))
                {
                    ClearLicence();
                    return;
                }

                var lic = Deserialize(licenceData);
                await LoadInternal(lic, cancellationToken);
            }
            catch (Exception)
            {
                throw new LicenceException("Error loading licence");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        void ClearLicence()
        {
            _errors = new List<LicenceError> { LicenceError.NoLicense };
            _loadedLicence = null;
        }

        /// <summary>
        /// Both fields are assigned only after Validate completes. If it throws, the previously
        /// loaded licence and errors stay in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        async Task LoadInternal(Licence licence, CancellationToken cancellationToken = default(CancellationToken))
        {
            var errors = await Validate(licence, cancellationToken);

            _errors = errors;
            _loadedLicence = licence;
        }
        /// <summary>
        /// Strips '-', '_', '+' and '=' and lower-cases only S, R and O before Base62 decoding, so
        /// "Ab-Sr=" becomes "Absr". The decoded bytes are then read as UTF-8 XML text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private string GetLicenceData(string licence)
        {
            if (string.IsNullOrWhiteSpace(licence)) return null;

            licence = licence
                .Replace("-", "").Replace("_","").Replace("+","").Replace("=","") //valid for Base64, Base62 and SafeBase64
                .Replace("S", "s").Replace("R", "r").Replace("O", "o");

            var dataBytes = EncodingExtension.FromBase62(licence);
            return Encoding.UTF8.GetString(dataBytes);
        }
        /// <summary>
        /// DTD processing is prohibited and no resolver is set, so the XML cannot pull in external
        /// entities. The result is the base Licence type, not TLicenceObj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        Licence Deserialize(string licenseXml)
        {
            var serializer = new XmlSerializer(typeof(Licence));

            using (var stringReader = new StringReader(licenseXml))
            using (var xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (Licence)serializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Each read builds a fresh typed copy of the stored licence, or returns default(TLicence)
        /// when none is loaded.
        /// </summary>
        public TLicence Licence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var licence = _loadedLicence;
                if (Math.Abs((_lastValidation - DateTime.Now).TotalSeconds) > RevalidateInterval)
                {
                    _loadedLicence = licence;
                }

                return CreateTypedLicence(licence);
            }
        }
        /// <summary>
        /// Copies the stored licence into a new TLicenceObj. The lists are copied, so changes to
        /// the returned object do not touch the stored licence. IsValid and Errors are snapshots
        /// taken when the copy is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        TLicence CreateTypedLicence(Licence licence)
        {
            if (licence == null)
            {
                return default(TLicence);
            }

            var assemblyLicence = new TLicenceObj
            {
                Product = licence.Product
            };
            if (licence.HardwareIds != null)
            {
                assemblyLicence.HardwareIds = new List<string>(licence.HardwareIds);
            }
            assemblyLicence.LicenceId = licence.LicenceId;
            assemblyLicence.LicenceNumber = licence.LicenceNumber;
            assemblyLicence.ApiVersion = licence.ApiVersion;
            assemblyLicence.Signature = licence.Signature;
            assemblyLicence.ValidTo = licence.ValidTo;
            assemblyLicence.Owner = licence.Owner;
            assemblyLicence.Issued = licence.Issued;
            assemblyLicence.IsValid = IsLicenseValid;
            assemblyLicence.Errors = Errors;
            assemblyLicence.SoftwareMaintananceTo = licence.SoftwareMaintananceTo;

            if (licence.Parameters != null)
            {
                assemblyLicence.Parameters = new List<LicenceParameter>(licence.Parameters);
            }

            // For every public property of TLicence that carries LicenceParameterAttribute, the
            // first parameter whose Name equals the attribute's Name (case-sensitive) is converted
            // to the property's type and assigned. A property with no matching parameter keeps the
            // value the TLicenceObj constructor gave it.
            foreach (var propertyInfo in typeof(TLicence).GetProperties().Select(m => new Tuple<System.Reflection.PropertyInfo, LicenceParameterAttribute>(m, m.GetCustomAttribute<LicenceParameterAttribute>())))
            {
                var paramInfo = propertyInfo.Item2;
                if (paramInfo != null)
                {
                    var parameter = licence.Parameters?.FirstOrDefault(m => m.Name == paramInfo.Name);
                    if (parameter != null)
                    {
                        propertyInfo.Item1.SetValue(assemblyLicence, parameter.GetValue(propertyInfo.Item1.PropertyType));
                    }
                }
            }

            // OnCreated runs last, after the parameter-bound properties are filled.
            if (assemblyLicence is IOnLicenceCreated)
            {
                ((IOnLicenceCreated)assemblyLicence).OnCreated();
            }

            return assemblyLicence;
        }

        public bool IsLicenseLoaded { [MethodImpl(MethodImplOptions.NoInlining)] get { return _loadedLicence != null; } }

        /// <summary>
        /// False after ClearLicence even though Errors is non-empty, and false for a loaded licence
        /// with any error.
        /// </summary>
        public bool IsLicenseValid { [MethodImpl(MethodImplOptions.NoInlining)] get { return IsLicenseLoaded && Errors.Count == 0; } }

        public List<LicenceError> Errors { [MethodImpl(MethodImplOptions.NoInlining)] get { return new List<LicenceError>(_errors); } }

        public string LicenceId { [MethodImpl(MethodImplOptions.NoInlining)] get { return _loadedLicence?.LicenceId; } }

        /// <summary>
        /// Validate the license
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<List<LicenceError>> Validate(Licence licence, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Every check runs and adds its error instead of stopping at the first one, so a
            // licence can report, for example, ProductMismatch and Expired together.
            var errors = new List<LicenceError>();

            if (licence == null)
            {
                errors.Add(LicenceError.NoLicense);
                return errors;
            }

            // Only ApiVersion 1 and 2 are accepted.
            if (licence.ApiVersion != 1 && licence.ApiVersion != 2)
            {
                errors.Add(LicenceError.VersionMismatch);
            }

            if (licence.Product?.Trim()?.ToLowerInvariant() != ProductName)
            {
                errors.Add(LicenceError.ProductMismatch);
            }

            if (!ValidateSignature(licence))
            {
                errors.Add(LicenceError.InvalidLicence);
            }

            // An empty HardwareIds list means the licence is not tied to a machine. Otherwise this
            // machine's cached hid must be one of the entries.
            if (licence.HardwareIds.Count > 0 && !licence.HardwareIds.Contains(GetHid()))
            {
                errors.Add(LicenceError.HidMismatch);
            }

            // A licence with no ValidTo never expires. One with a date counts as expired once that
            // moment has passed, or whenever TimeHelper reports the clock as tampered.
            if (licence.ValidTo.HasValue && (licence.ValidTo <= DateTime.Now || TimeHelper.IsClockTampered))
            {
                errors.Add(LicenceError.Expired);
            }

            if (await CheckWasRevoked(licence, cancellationToken))
            {
                errors.Add(LicenceError.Revoked);
            }

            // Reached only for a non-null licence; the null case returns before this.
            _lastValidation = DateTime.Now;

            return errors;
        }
        /// <summary>
        /// The text to verify is built from the licence fields by LicenceSignaturePayloadExtractor
        /// and encoded as UTF-8. It is checked against the Base64 Signature as an RSA PKCS#1 v1.5
        /// signature over SHA-1. A Signature that is not valid Base64 throws, and LoadAsync turns
        /// that into LicenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal bool ValidateSignature(Licence license)
        {
            var skey = new LicenceSignaturePayloadExtractor();
            var skeyText = skey.GetPayload(license);

            var signature = Convert.FromBase64String(license.Signature);
            var bytes = Encoding.UTF8.GetBytes(skeyText);
            return _publicKey.VerifyData(bytes, signature, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }
        /// <summary>
        /// Posts {"licenceId":"…"} to the API base plus "v2/status" with a 15-second timeout. The
        /// body is an enum name, possibly in quotes, which are stripped before parsing into
        /// LicenceStatus. Only Revoked or Deleted count as revoked and get cached. A network
        /// failure, timeout, cancellation, non-success status or unparseable body returns false, so
        /// without a connection the licence is treated as not revoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<bool> CheckWasRevoked(Licence license, CancellationToken cancellationToken)
        {
            var licenceId = license?.LicenceId;
            if (String.IsNullOrWhiteSpace(licenceId)) return false;

            if (_invalidKeysCache.ContainsKey(licenceId)) return true;


            var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
            var u = _apiUrl + "v2/status";
            try
            {
                var httpContent = new StringContent("{\"licenceId\":\"" + license.LicenceId + "\"}", Encoding.UTF8, "application/json");
                var response = await httpClient.PostAsync(u, httpContent, cancellationToken);
                response.EnsureSuccessStatusCode();

                var result = await response.Content.ReadAsStringAsync();
                var status = (LicenceStatus)Enum.Parse(typeof(LicenceStatus), result.TrimStart('"').TrimEnd('"'));

                if (status == LicenceStatus.Revoked || status == LicenceStatus.Deleted)
                {
                    _invalidKeysCache.TryAdd(licenceId, true);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the cached hid, computing it on first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetHid()
        {
            return GetHid(false);
        }
        /// <summary>
        /// reload forces HardwareIdHelper to compute the id again and replaces the cached value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public string GetHid(bool reload)
        {
            if (_hid == null || reload)
            {
                _hid = HardwareIdHelper.GetHid();
            }

            return _hid;
        }
        /// <summary>
        /// The server's response text is passed unchanged to LoadAsync as the licence string, so it
        /// goes through the same decoding and validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task LoadFromServerAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var licenceData = await GetFromServer(cancellationToken);

            await LoadAsync(licenceData, cancellationToken);
        }
        /// <summary>
        /// Posts this machine's hid and the normalised product name to "v1/licence/find"; a
        /// successful response body is the licence string. A non-success status throws
        /// LicenceException with the body, but the catch below wraps it too, so callers see the
        /// fixed connection message for both server refusals and network errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal async Task<string> GetFromServer(CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                var httpClient = new HttpClient();
                var httpContent = new StringContent($@"{{""hid"":""{GetHid()}"",""product"":""{ProductName}""}}", Encoding.UTF8, "application/json");
                var u = new Uri(_apiUrl) + "v1/licence/find";
                var response = httpClient.PostAsync(u, httpContent).Result;
                var result = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    throw new LicenceException(result);
                }

                return result;
            }
            catch (Exception)
            {
                throw new LicenceException("Cannnot connect to licence server");
            }
        }
        /// <summary>
        /// Builds human-readable lines separated by CRLF. A single hid is printed inline, while
        /// several are tab-indented one per line. Owner is split on CR or LF and printed one
        /// tab-indented line per piece. The final Trim drops the trailing line break, and an empty
        /// string is returned when no licence is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public string GetLicenceInfo()
        {
            var licence = _loadedLicence;
            var sb = new StringBuilder();
            if (licence != null)
            {
                sb.AppendFormat("Licence version: {0}\r\n", licence.ApiVersion);
                sb.AppendFormat("Product: {0}\r\n", licence.Product);
                if (licence.HardwareIds != null && licence.HardwareIds.Any())
                {
                    if (licence.HardwareIds.Count == 1)
                    {
                        sb.AppendFormat("Hid: {0}\r\n", licence.HardwareIds.First());
                    }
                    else
                    {
                        sb.AppendFormat("Hid: \r\n");
                        foreach (var hid in licence.HardwareIds)
                        {
                            sb.AppendFormat("\t{0}\r\n", hid);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(licence.Remarks))
                {
                    sb.AppendFormat("Remarks: {0}\r\n", licence.Remarks);
                }

                if (!string.IsNullOrWhiteSpace(licence.Owner))
                {
                    sb.AppendFormat("Owner: \r\n");
                    foreach (var o in licence.Owner.Replace('\r', '\n').Split(new[] { '\n' }))
                    {
                        sb.AppendFormat("\t{0}\r\n", o);
                    }
                }

                sb.AppendFormat("Issued: {0}\r\n", licence.Issued);
                if (licence.ValidTo.HasValue)
                {
                    sb.AppendFormat("Valid to: {0}\r\n", licence.ValidTo);
                }
            }

            return sb.ToString().Trim();
        }
    }
}
