/*
 * Serializes one text record as an XML data packet and writes it to a stream in the device's
 * character encoding. ProcessJob builds a Write root holding a DATAPACKET with two parts:
 * METADATA, which declares four fields and the packet parameters, and ROWDATA, which holds a
 * single ROW with the record's number and first name. The text is written with the declaration in
 * front and the escaped line-break references restored, then flushed. The base class reaches this
 * stream overload from its byte-buffer and string overloads.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDevice;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDEL700Device.Jobs;


namespace App.YapDigiDEL700.Xml
{
	internal sealed class XmlDataPacketJob : YapDigiDEL700AbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlDataPacketJob(YapDigiAbstractDevice device) :
			base(device)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			// The caller must pass a YapDigiTextFile: any other file type leaves textFile null,
			// and the property reads on it below throw.
			YapDigiTextFile textFile = supportedFile as YapDigiTextFile;
			XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new object[]
			{
				new XElement("Write", new XAttribute("set", "TxtData"))
			}
			);
			XElement writeElement = document.Element("Write");
			writeElement.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
			XElement dataPacket = writeElement.Element("DATAPACKET");
			dataPacket.Add(new XElement("METADATA"));
			XElement metadata = dataPacket.Element("METADATA");
			metadata.Add(new XElement("FIELDS"));
			XElement fields = metadata.Element("FIELDS");
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Number"), new XAttribute("fieldtype", "i4")));
			// Element returns the first FIELD child, which is Number because it was added just
			// above; adding another FIELD before it would move the PARAM onto that field.
			XElement numberField = fields.Element("FIELD");
			numberField.Add(new XElement("PARAM", new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", 7), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 254)));
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Filter"), new XAttribute("fieldtype", "i4")));
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Country"), new XAttribute("fieldtype", "i4")));
			metadata.Add(new XElement("PARAMS", new XAttribute("DEFAULT_ORDER", 1), new XAttribute("PRIMARY_KEY", 1), new XAttribute("LCID", 1033)));
			dataPacket.Add(new XElement("ROWDATA"));
			XElement rowData = dataPacket.Element("ROWDATA");
			XElement row = new XElement("ROW");
			row.Add(new XAttribute("Number", textFile.TextNumber));
			// Only the first text name is written. Line breaks become character references: the
			// serializer escapes "&" to "&amp;", and the replacement below brings them back to
			// "&#013;&#010;".
			row.Add(new XAttribute("Name", textFile.TextNames[0].Text.Replace("\r\n", "&#013;&#010;")));
			rowData.Add(row);
			StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)((YapAbstractDevice)Device).EncodingCharacters));
			// ToString leaves out the declaration, so it is put in front by hand. For example,
			// "&amp;#013;&amp;#010;" becomes "&#013;&#010;" again.
			writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
			// The writer is flushed but not disposed, because disposing a StreamWriter also closes
			// dataStream, which the base class still rewinds and reads afterward.
			writer.Flush();
		}
	}
}
