/*
 * Writes the XML "Write" request that stores one ingredient record on the scale. It builds a data
 * packet whose metadata declares Number and five text fields, Name1 to Name5. The ROWDATA holds
 * one ROW with the matching attributes. Line breaks inside names are sent as CR LF character
 * references, which the decoder strips on the way back. The output is encoded in the device's code
 * page and flushed, and the stream is left open.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Text;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace IngredientWriteJobs
{
    internal sealed class IngredientWriteXmlEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public IngredientWriteXmlEncodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile file, Stream stream)
        {
            YapDigiFiles.YapDigiIngredientFile ingredientFile = file as YapDigiFiles.YapDigiIngredientFile;
            XDocument document = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Ingredients"))
            );
            XElement writeElement = document.Element("Write");
            writeElement.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement dataPacket = writeElement.Element("DATAPACKET");
            dataPacket.Add(new XElement("METADATA"));
            XElement metaData = dataPacket.Element("METADATA");
            metaData.Add(new XElement("FIELDS"));
            XElement fields = metaData.Element("FIELDS");
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Number"), new XAttribute("fieldtype", "i4")));
            // This is the Number field, the only FIELD so far, so the PROVFLAGS param goes under
            // it; adding the name fields first would attach it elsewhere.
            XElement firstField = fields.Element("FIELD");
            firstField.Add(new XElement("PARAM", new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", 7), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));
            
            // The five name fields match the five NameN attributes the loop below always writes.
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name1"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name2"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name3"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name4"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "Name5"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            // PRIMARY_KEY and DEFAULT_ORDER are given as 1, the position of the Number field in
            // the list above.
            metaData.Add(new XElement("PARAMS", new XAttribute("DEFAULT_ORDER", 1), new XAttribute("PRIMARY_KEY", 1), new XAttribute("LCID", 1033)));
            dataPacket.Add(new XElement("ROWDATA"));
            XElement rowData = dataPacket.Element("ROWDATA");
            XElement row = new XElement("ROW");
            // The key attribute is Number here, while the edit request names the same value Index.
            row.Add(new XAttribute("Number", ingredientFile.IngredientNumber));
            Int32 nameCount = ingredientFile.IngredientNames.Count;
            // Only the first five names are sent, and missing slots are filled with empty strings.
            // For example, one name "Flour\r\nType 405" becomes Name1 with a character-reference
            // line break and Name2 to Name5 as "".
            for(Int32 index = 0; index < 5; index++)
            {
                if(index < nameCount)
                {
                    // Line breaks become character references. After the replacement below they reach
                    // the scale as CR LF, which the decoder removes again.
                    row.Add(new XAttribute("Name" + (index + 1).ToString(), ingredientFile.IngredientNames[index].Text.Replace("\r\n", "&#013;&#010;")));
                }
                else
                {
                    row.Add(new XAttribute("Name" + (index + 1).ToString(), String.Empty));
                }
            }
            rowData.Add(row);
            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((Int32)this.Device.EncodingCharacters));
            // ToString escapes the ampersands in the character references. The replacement
            // restores only the complete CR LF pair, so any other "&" stays escaped.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            writer.Flush();
        }
    }
}
