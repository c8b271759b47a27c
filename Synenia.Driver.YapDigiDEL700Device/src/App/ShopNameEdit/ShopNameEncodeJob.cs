/*
 * Writes a shop name record as a one-row XML Edit document with set Shopname, where Index carries
 * the shop number and Name1 to Name5 carry up to five name lines. The ROW is built and the
 * document serialized. The line-break references are then restored, and the text is written in the
 * device's code page.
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

namespace App.ShopNameEdit
{
    internal sealed class ShopNameEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public ShopNameEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile inputFile, Stream outputStream)
        {
            YapDigiShopNameFile file = inputFile as YapDigiShopNameFile;

            XDocument xml = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Shopname")
                ));

            XElement services = xml.Element("Edit");

            XElement row = new XElement("ROW");
            row.Add(new XAttribute("Index", file.ShopNumber));

            Int32 namesCount = file.Names.Count;

            // Exactly five Name slots are written. Names beyond the fifth are dropped, and missing
            // ones become empty strings.
            for (int i = 0; i < 5; i++)
            {
                if (i < namesCount)
                {
                    // CRLF becomes the character references for CR and LF. XAttribute escapes the
                    // ampersand to "&amp;", and the replacement below turns it back into a real
                    // reference the scale reads as a line break.
                    row.Add(new XAttribute("Name" + (i + 1).ToString(), file.Names[i].Text.Replace("\r\n", "&#013;&#010;")));
                }
                else
                {
                    row.Add(new XAttribute("Name" + (i + 1).ToString(), String.Empty));
                }
            }

            services.Add(row);

            // Flushing without disposing the writer leaves outputStream open for the caller.
            StreamWriter outStream = new StreamWriter(outputStream, System.Text.Encoding.GetEncoding((Int32)base.Device.EncodingCharacters));
            outStream.WriteLine(xml.Declaration + xml.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            outStream.Flush();
        }
    }
}
