/*
 * Serialises a department as a Write command for the Department set. It is wrapped in a DATAPACKET
 * whose METADATA declares a Number field of type i4 and a Name string field of width 50, before
 * ROWDATA carries the single ROW. The ROW attribute names repeat the declared attrname values. The
 * result is written to the caller's stream in the code page given by the device.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentWriting
{
	internal sealed class DepartmentWriteJob : YapDigiDEL700AbstractEncodeJob
	{
        public DepartmentWriteJob(YapDigiAbstractDevice device) : base(device) { }

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
            // The file must be a YapDigiDepartmentFile; otherwise this is null, and reading
            // DepartmentCode throws.
            YapDigiDepartmentFile departmentFile = supportedFile as YapDigiDepartmentFile;

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Department")));

            XElement writeElement = document.Element("Write");

            writeElement.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement dataPacket = writeElement.Element("DATAPACKET");

            dataPacket.Add(new XElement("METADATA"));
            XElement metadata = dataPacket.Element("METADATA");

            metadata.Add(new XElement("FIELDS"));
            XElement fields = metadata.Element("FIELDS");

            fields.Add(new XElement("FIELD",
                new XAttribute("attrname", "Number"), new XAttribute("fieldtype", "i4")));

            // This is the Number field: Element returns the first FIELD, and nothing was added
            // before it, so the PARAM lands there.
            XElement numberField = fields.Element("FIELD");

            numberField.Add(new XElement("PARAM",
                new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", "7"), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));

            fields.Add(new XElement("FIELD",
                new XAttribute("attrname", "Name"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", "50")));

            metadata.Add(new XElement("PARAMS",
                new XAttribute("DEFAULT_ORDER", "1"), new XAttribute("PRIMARY_KEY", "1"), new XAttribute("LCID", "1033")));

            dataPacket.Add(new XElement("ROWDATA"));
            XElement rowData = dataPacket.Element("ROWDATA");

            XElement row = new XElement("ROW");

            row.Add(new XAttribute("Number", departmentFile.DepartmentCode));
            // Escaped ampersands become &amp; on serialization; unescaping the CR LF sequence later leaves real
            // CR LF character references.
            row.Add(new XAttribute("Name", departmentFile.DepartmentName.Text.Replace("\r\n", "&#013;&#010;")));

            rowData.Add(row);

            StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // No separator is added between the declaration and the serialised root, so both start
            // on the same line of output.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            // Flushing pushes the buffered text into the stream; the writer is not disposed, so
            // the stream remains open for the caller.
            writer.Flush();
		}
	}
}
