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
        public CustomerEditJob(YapDigiAbstractDevice i) : base(i) { }

        /// <summary>
        /// Edit sends a single ROW keyed by Index, with no metadata, unlike the full write packet.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            YapDigiCustomerFile val = i as YapDigiCustomerFile;

            XDocument val2 = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Customer")));

            XElement val3 = val2.Element("Edit");

            XElement val4 = new XElement("ROW");

            val4.Add(new XAttribute("Index", val.CustomerNumber));
            // Same CR LF escaping as the write job; the replacement below restores the character
            // references.
            val4.Add(new XAttribute("CustomerName", val.CustomerName.Text.Replace("\r\n", "&#013;&#010;")));

            val3.Add(val4);

            StreamWriter val5 = new StreamWriter(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // Declaration is prefixed by hand; the writer is only flushed, leaving the caller's
            // stream open.
            val5.WriteLine(val2.Declaration + val2.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            val5.Flush();
        }
    }
}
