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
        public DepartmentWriteJob(YapDigiAbstractDevice i) : base(i) { }

		/// <summary>
		/// Writes a full data packet with field metadata and one department row in the device
		/// encoding.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile i, Stream o)
		{
            YapDigiDepartmentFile val = i as YapDigiDepartmentFile;

            XDocument val2 = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Department")));

            XElement val3 = val2.Element("Write");

            val3.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement val4 = val3.Element("DATAPACKET");

            val4.Add(new XElement("METADATA"));
            XElement val5 = val4.Element("METADATA");

            val5.Add(new XElement("FIELDS"));
            XElement val6 = val5.Element("FIELDS");

            val6.Add(new XElement("FIELD",
                new XAttribute("attrname", "Number"), new XAttribute("fieldtype", "i4")));

            XElement val7 = val6.Element("FIELD");

            val7.Add(new XElement("PARAM",
                new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", "7"), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));

            val6.Add(new XElement("FIELD",
                new XAttribute("attrname", "Name"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", "50")));

            // The department fields are listed in the same order as the ROW attributes written
            // below.
            val5.Add(new XElement("PARAMS",
                new XAttribute("DEFAULT_ORDER", "1"), new XAttribute("PRIMARY_KEY", "1"), new XAttribute("LCID", "1033")));

            val4.Add(new XElement("ROWDATA"));
            XElement val8 = val4.Element("ROWDATA");

            XElement val9 = new XElement("ROW");

            val9.Add(new XAttribute("Number", val.DepartmentCode));
            // Escaped ampersands become &amp; on serialization; unescaping the CR LF sequence later leaves real
            // CR LF character references.
            val9.Add(new XAttribute("Name", val.DepartmentName.Text.Replace("\r\n", "&#013;&#010;")));

            val8.Add(val9);

            // The declaration's utf-8 label does not change the bytes, which use the device code
            // page; the stream is left undisposed for the caller.
            StreamWriter val10 = new StreamWriter(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            val10.WriteLine(val2.Declaration + val2.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            val10.Flush();
		}
	}
}
