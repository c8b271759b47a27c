/*
 * Serialises a customer as an Edit command for the Customer set: a single ROW keyed by Index that
 * holds the encoded name, written to the caller's stream. Unlike the write job, it sends no field
 * metadata.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace CustomerEditing
{
    sealed class CustomerEditJob : YapDigiDEL700AbstractEncodeJob
    {
        public CustomerEditJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The file must be a YapDigiCustomerFile; any other type gives null here, and the
            // first property read throws.
            YapDigiCustomerFile customerFile = supportedFile as YapDigiCustomerFile;

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Customer")));

            XElement editElement = document.Element("Edit");

            XElement row = new XElement("ROW");

            row.Add(new XAttribute("Index", customerFile.CustomerNumber));
            // Same CR LF escaping as the write job; the replacement below restores the character
            // references.
            row.Add(new XAttribute("CustomerName", customerFile.CustomerName.Text.Replace("\r\n", "&#013;&#010;")));

            editElement.Add(row);

            StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // Example: the name "A\r\nB" is stored as "A&#013;&#010;B", escaped to
            // "A&amp;#013;&amp;#010;B" by ToString, and restored here, so a reader decodes a line
            // break.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            writer.Flush();
        }
    }
}
