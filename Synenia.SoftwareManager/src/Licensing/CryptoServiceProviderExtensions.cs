/*
 * Converts RSA key parameters between an XML text form and RSAParameters. FromXmlString2 parses
 * the XML, checks the root element name against a looked-up string, decodes the Base64 text of
 * each recognised child into the matching RSAParameters field, and then imports the result into
 * the given RSA instance. ToXmlString2 goes the other way: it exports parameters from an
 * RSACryptoServiceProvider and fills a looked-up format string with their Base64 text.
 */
namespace Synenia.SoftwareManager.Licensing
{
    using System;
    using System.Security.Cryptography;
    using System.Xml;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Via https://stackoverflow.com/questions/17128038/c-sharp-rsa-encryption-decryption-with-transmission/17128287#17128287.
    /// </summary>
    internal static class CryptoServiceProviderExtensions
    {
        /// <summary>
        /// A child whose name matches none of the looked-up names is skipped, and a field with no
        /// matching child stays null when the parameters are imported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FromXmlString2(this RSA rsa, string xmlString)
        {
            RSAParameters parameters = new RSAParameters();

            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws on malformed XML before any parameter has been read.
            xmlDoc.LoadXml(xmlString);

            // string.Equals here is an ordinal, case-sensitive comparison, so a root name that
            // differs only in case falls through to the exception.
            if (xmlDoc.DocumentElement.Name.Equals(StringTable.StringLookup.ol99ukmDA(0)))
            {
                // Only direct children of the root are examined. If a name occurs twice, the later
                // element overwrites the earlier value.
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    string nodeName = node.Name;

                    if (nodeName == StringTable.StringLookup.ol99ukmDA(26))
                    {
                        // FromBase64String throws FormatException on invalid Base64, which ends
                        // the whole import.
                        parameters.Modulus = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(44))
                    {
                        parameters.Exponent = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(64))
                    {
                        parameters.P = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(70))
                    {
                        parameters.Q = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(76))
                    {
                        parameters.DP = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(84))
                    {
                        parameters.DQ = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(92))
                    {
                        parameters.InverseQ = Convert.FromBase64String(node.InnerText);
                    }
                    else if (nodeName == StringTable.StringLookup.ol99ukmDA(112))
                    {
                        parameters.D = Convert.FromBase64String(node.InnerText);
                    }
                }
            }
            else
            {
                // Thrown before ImportParameters runs, so the rsa instance keeps its previous key.
                throw new Exception(StringTable.StringLookup.ol99ukmDA(118));
            }

            // Runs only after every child has been read, so the key is imported in a single call.
            rsa.ImportParameters(parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToXmlString2(this RSACryptoServiceProvider rsa, bool includePrivateParameters)
        {
            // With includePrivateParameters false, only Modulus and Exponent are exported. The
            // other six fields are null, so they are passed as null arguments, which string.Format
            // renders as empty text.
            RSAParameters parameters = rsa.ExportParameters(includePrivateParameters);

            return string.Format(
                StringTable.StringLookup.ol99ukmDA(162),
                    parameters.Modulus != null ? Convert.ToBase64String(parameters.Modulus) : null,
                    parameters.Exponent != null ? Convert.ToBase64String(parameters.Exponent) : null,
                    parameters.P != null ? Convert.ToBase64String(parameters.P) : null,
                    parameters.Q != null ? Convert.ToBase64String(parameters.Q) : null,
                    parameters.DP != null ? Convert.ToBase64String(parameters.DP) : null,
                    parameters.DQ != null ? Convert.ToBase64String(parameters.DQ) : null,
                    parameters.InverseQ != null ? Convert.ToBase64String(parameters.InverseQ) : null,
                    parameters.D != null ? Convert.ToBase64String(parameters.D) : null);
        }
    }
}
