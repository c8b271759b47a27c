/*
 * Serialises a customer as a Write command for the Customer set. The command is wrapped in a
 * DATAPACKET that first describes its fields in METADATA and then carries one ROW in ROWDATA.
 * METADATA declares the number as i4 and the name as a string of width 50, under the same names
 * the ROW uses for its attributes. The text goes to the caller's stream in the code page given by
 * the device.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace CustomerWriting
{
	internal sealed class CustomerWriteJob : YapDigiDEL700AbstractEncodeJob
	{
        public CustomerWriteJob(YapDigiAbstractDevice device) : base(device) { }

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
            // A file of any other type gives null here, and the first property read throws.
            YapDigiCustomerFile customerFile = supportedFile as YapDigiCustomerFile;

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Customer")));

            XElement writeElement = document.Element("Write");

            writeElement.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement dataPacket = writeElement.Element("DATAPACKET");

            dataPacket.Add(new XElement("METADATA"));
            XElement metadata = dataPacket.Element("METADATA");

            metadata.Add(new XElement("FIELDS"));
            XElement fields = metadata.Element("FIELDS");

            fields.Add(new XElement("FIELD",
                new XAttribute("attrname", "CustomerNumber"), new XAttribute("fieldtype", "i4")));

            // Element returns the first FIELD, which is the number field because it is added
            // first, so the PARAM below attaches to it whatever fields follow.
            XElement customerNumberField = fields.Element("FIELD");

            customerNumberField.Add(new XElement("PARAM",
                new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", "7"), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));

            fields.Add(new XElement("FIELD",
                new XAttribute("attrname", "CustomerName"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", "50")));

            metadata.Add(new XElement("PARAMS",
                new XAttribute("DEFAULT_ORDER", "1"), new XAttribute("PRIMARY_KEY", "1"), new XAttribute("LCID", "1033")));

            dataPacket.Add(new XElement("ROWDATA"));
            XElement rowData = dataPacket.Element("ROWDATA");

            XElement row = new XElement("ROW");

            // These attribute names must match the attrname values declared under FIELDS.
            row.Add(new XAttribute("CustomerNumber", customerFile.CustomerNumber));
            // The inserted ampersands get escaped to &amp; by the serializer; unescaping the
            // CR LF sequence below turns them back into real character references.
            row.Add(new XAttribute("CustomerName", customerFile.CustomerName.Text.Replace("\r\n", "&#013;&#010;")));

            rowData.Add(row);

            StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // ToString omits the declaration, so it is prefixed here. Only the escaped CR LF
            // references are unescaped; other ampersands stay escaped.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            // The writer is flushed but not disposed, so the stream stays open and remains the
            // caller's to close.
            writer.Flush();
		}
	}
}
