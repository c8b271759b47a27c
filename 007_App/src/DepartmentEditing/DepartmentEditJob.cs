using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentEditing
{
    sealed class DepartmentEditJob : YapDigiDEL700AbstractEncodeJob
    {
        public DepartmentEditJob(YapDigiAbstractDevice i) : base(i) { }

        /// <summary>
        /// Sends a single ROW edit keyed by department code as Index, with no metadata block.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            YapDigiDepartmentFile val = i as YapDigiDepartmentFile;

            XDocument val2 = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Department")));

            XElement val3 = val2.Element("Edit");

            XElement val4 = new XElement("ROW");

            val4.Add(new XAttribute("Index", val.DepartmentCode));
            // CR LF is replaced by character references that are restored after serialisation below.
            val4.Add(new XAttribute("Name", val.DepartmentName.Text.Replace("\r\n", "&#013;&#010;")));

            val3.Add(val4);

            StreamWriter val5 = new StreamWriter(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // The declaration is added by hand because ToString leaves it out; the stream is only
            // flushed.
            val5.WriteLine(val2.Declaration + val2.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            val5.Flush();
        }
    }
}
