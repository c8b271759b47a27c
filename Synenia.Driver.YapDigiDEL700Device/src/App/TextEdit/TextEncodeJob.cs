/*
 * Writes a text record as a one-row XML Edit document with set TxtData, carrying the text number
 * in Index and one text in Name. The document is written in the device's code page, with the
 * line-break references restored.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using System.Xml.Linq;
using System.Text;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.Drawing.Imaging;

namespace App.TextEdit
{
    internal sealed class TextEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public TextEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile inputFile, Stream outputStream)
        {
            // For a file of another type this yields null, and the next member access throws.
            YapDigiTextFile file = inputFile as YapDigiTextFile;

            XDocument xml = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "TxtData")
                ));

            XElement services = xml.Element("Edit");

            XElement row = new XElement("ROW");
            row.Add(new XAttribute("Index", file.TextNumber));
            // Only the first entry of TextNames is sent, and an empty list throws. CRLF becomes
            // character references that are restored by the replacement below.
            row.Add(new XAttribute("Name", file.TextNames[0].Text.Replace("\r\n", "&#013;&#010;")));

            services.Add(row);

            // The declaration is prepended because ToString omits it. The writer is flushed, not
            // disposed, so outputStream stays open.
            StreamWriter outStream = new StreamWriter(outputStream, System.Text.Encoding.GetEncoding((Int32)base.Device.EncodingCharacters));
            outStream.WriteLine(xml.Declaration + xml.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            outStream.Flush();
        }
    }
}
