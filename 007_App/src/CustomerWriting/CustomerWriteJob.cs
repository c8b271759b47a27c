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
        public CustomerWriteJob(YapDigiAbstractDevice i) : base(i) { }

		/// <summary>
		/// Builds a full data packet with field metadata and one row, then writes it to the stream
		/// in the device encoding.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile i, Stream o)
		{
            YapDigiCustomerFile val = i as YapDigiCustomerFile;

            XDocument val2 = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Customer")));

            XElement val3 = val2.Element("Write");

            val3.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement val4 = val3.Element("DATAPACKET");

            val4.Add(new XElement("METADATA"));
            XElement val5 = val4.Element("METADATA");

            val5.Add(new XElement("FIELDS"));
            XElement val6 = val5.Element("FIELDS");

            val6.Add(new XElement("FIELD",
                new XAttribute("attrname", "CustomerNumber"), new XAttribute("fieldtype", "i4")));

            XElement val7 = val6.Element("FIELD");

            val7.Add(new XElement("PARAM",
                new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", "7"), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));

            val6.Add(new XElement("FIELD",
                new XAttribute("attrname", "CustomerName"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", "50")));

            // Field order in FIELDS must match the attribute order written on ROW below.
            val5.Add(new XElement("PARAMS",
                new XAttribute("DEFAULT_ORDER", "1"), new XAttribute("PRIMARY_KEY", "1"), new XAttribute("LCID", "1033")));

            val4.Add(new XElement("ROWDATA"));
            XElement val8 = val4.Element("ROWDATA");

            XElement val9 = new XElement("ROW");

            val9.Add(new XAttribute("CustomerNumber", val.CustomerNumber));
            // The inserted ampersands get escaped to &amp; by the serializer; unescaping the
            // CR LF sequence below turns them back into real character references.
            val9.Add(new XAttribute("CustomerName", val.CustomerName.Text.Replace("\r\n", "&#013;&#010;")));

            val8.Add(val9);

            // The declaration still says utf-8 while the bytes follow the device code page, and
            // the writer is flushed but not disposed so the caller keeps the stream open.
            StreamWriter val10 = new StreamWriter(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // ToString omits the declaration, so it is prefixed here. Only the escaped CR LF
            // references are unescaped; other ampersands stay escaped.
            val10.WriteLine(val2.Declaration + val2.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            val10.Flush();
		}
	}
}
