namespace Synenia.SoftwareManager.Licensing
{
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Gives the text a licence signature is made over: the licence XML without its Signature and
    /// Errors elements.
    /// </summary>
    internal class LicenceSignaturePayloadExtractor
    {
        public string GetPayload(Licence licence)
        {
            var serializer = new XmlSerializer(typeof(Licence));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, licence);
                var doc = XDocument.Parse(writer.ToString());
                doc.Root.Elements().Where(m => m.Name.LocalName == "Signature" || m.Name.LocalName == "Errors").Remove();
                return doc.Root.ToString(SaveOptions.DisableFormatting);
            }
        }
    }
}
