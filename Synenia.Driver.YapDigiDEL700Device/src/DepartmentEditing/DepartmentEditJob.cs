/*
 * Serialises a department as an Edit command for the Department set: one ROW whose Index carries
 * the department code and whose Name carries the encoded name. It is written to the caller's
 * stream in the device's code page.
 */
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
        public DepartmentEditJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // Any file that is not a YapDigiDepartmentFile gives null here, and reading
            // DepartmentCode below throws.
            YapDigiDepartmentFile departmentFile = supportedFile as YapDigiDepartmentFile;

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Department")));

            XElement editElement = document.Element("Edit");

            XElement row = new XElement("ROW");

            row.Add(new XAttribute("Index", departmentFile.DepartmentCode));
            // CR LF is replaced by character references that are restored after serialisation below.
            row.Add(new XAttribute("Name", departmentFile.DepartmentName.Text.Replace("\r\n", "&#013;&#010;")));

            editElement.Add(row);

            StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // Example: "A\r\nB" is stored as "A&#013;&#010;B", escaped to "A&amp;#013;&amp;#010;B"
            // by ToString, and restored here, so the reader decodes a line break.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            writer.Flush();
        }
    }
}
