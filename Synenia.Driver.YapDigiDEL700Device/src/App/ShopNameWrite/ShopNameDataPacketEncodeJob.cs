/*
 * Writes a shop name record as an XML Write document with set Shopname whose body is a DATAPACKET.
 * A METADATA part declares the Number field and five Name fields, and a ROWDATA part holds one
 * ROW. The metadata is fixed, and only the ROW takes values from the file: Number is the shop
 * number and Name1 to Name5 are the name lines. After the tree is built, the document is
 * serialized, the line-break references are unescaped, and the text is written in the device's
 * code page.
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

namespace App.ShopNameWrite
{
    internal sealed class ShopNameDataPacketEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public ShopNameDataPacketEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile inputFile, Stream outputStream)
        {
            // For any other file type the as cast returns null, and the first access to
            // file.ShopNumber throws.
            YapDigiShopNameFile file = inputFile as YapDigiShopNameFile;

            //			<?xml version="1.0" encoding="utf-8" ?>
            //			<Write set="Shopname">
            //			   <DATAPACKET Version="2.0">
            //			      <METADATA>
            //			         <FIELDS>
            //			            <FIELD attrname="Number" fieldtype="i4">
            //			               <PARAM Name="PROVFLAGS" Value="7" Type="i4" Roundtrip="True" />
            //			            </FIELD>
            //			            <FIELD attrname="Name1" fieldtype="bin.hex" SUBTYPE="Text" WIDTH="1" />
            //			            <FIELD attrname="Name2" fieldtype="bin.hex" SUBTYPE="Text" WIDTH="1" />
            //			            <FIELD attrname="Name3" fieldtype="bin.hex" SUBTYPE="Text" WIDTH="1" />
            //			            <FIELD attrname="Name4" fieldtype="bin.hex" SUBTYPE="Text" WIDTH="1" />
            //			            <FIELD attrname="Name5" fieldtype="bin.hex" SUBTYPE="Text" WIDTH="1" />
            //			         </FIELDS>
            //			         <PARAMS DEFAULT_ORDER="1" PRIMARY_KEY="1" LCID="1033"></PARAMS>
            //			      </METADATA>
            //			      <ROWDATA>
            //			         <ROW Number="1" Name1="313030302020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202031" Name2="2020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020" Name3="2020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020" Name4="2020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020" Name5="2020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020202020" />
            //			      </ROWDATA>
            //			   </DATAPACKET>
            //			</Write>

            XDocument xml = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write",
                    new XAttribute("set", "Shopname")
                ));

            // Each Add followed by Element re-reads the element just added by name. This works
            // because each name appears only once under its parent at that point.
            XElement services = xml.Element("Write");
            services.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement datapacket = services.Element("DATAPACKET");

            datapacket.Add(new XElement("METADATA"));
            XElement metadata = datapacket.Element("METADATA");
            metadata.Add(new XElement("FIELDS"));
            XElement fields = metadata.Element("FIELDS");
            fields.Add(new XElement("FIELD", new object[]{
                  new XAttribute("attrname", "Number"),
                  new XAttribute("fieldtype", "i4")
               }));

            // Element returns the first FIELD child, which is the Number field only because it was
            // added before the Name fields. Adding those earlier would attach the PROVFLAGS PARAM
            // to Name1 instead.
            XElement fieldNumber = fields.Element("FIELD");

            fieldNumber.Add(new XElement("PARAM", new object[]{
                  new XAttribute("Name", "PROVFLAGS"),
                  new XAttribute("Value", "7"),
                  new XAttribute("Type", "i4"),
                  new XAttribute("Roundtrip", "True")
               }));

            // These five Name fields match, in order, the five NameN attributes that the ROW below
            // always carries.
            fields.Add(new XElement("FIELD", new object[]{
                     new XAttribute("attrname", "Name1"),
                     new XAttribute("fieldtype", "bin.hex"),
                     new XAttribute("SUBTYPE", "Text"),
                     new XAttribute("WIDTH", "1")
                  }));
            fields.Add(new XElement("FIELD", new object[]{
                     new XAttribute("attrname", "Name2"),
                     new XAttribute("fieldtype", "bin.hex"),
                     new XAttribute("SUBTYPE", "Text"),
                     new XAttribute("WIDTH", "1")
                  }));
            fields.Add(new XElement("FIELD", new object[]{
                     new XAttribute("attrname", "Name3"),
                     new XAttribute("fieldtype", "bin.hex"),
                     new XAttribute("SUBTYPE", "Text"),
                     new XAttribute("WIDTH", "1")
                  }));
            fields.Add(new XElement("FIELD", new object[]{
                     new XAttribute("attrname", "Name4"),
                     new XAttribute("fieldtype", "bin.hex"),
                     new XAttribute("SUBTYPE", "Text"),
                     new XAttribute("WIDTH", "1")
                  }));
            fields.Add(new XElement("FIELD", new object[]{
                     new XAttribute("attrname", "Name5"),
                     new XAttribute("fieldtype", "bin.hex"),
                     new XAttribute("SUBTYPE", "Text"),
                     new XAttribute("WIDTH", "1")
                  }));

            // PARAMS is added after FIELDS, so it follows them inside METADATA as in the sample
            // layout.
            metadata.Add(new XElement("PARAMS", new object[]{
                  new XAttribute("DEFAULT_ORDER", "1"),
                  new XAttribute("PRIMARY_KEY", "1"),
                  new XAttribute("LCID", "1033"),
               }));

            // ROWDATA is added after METADATA, so it comes second inside DATAPACKET.
            datapacket.Add(new XElement("ROWDATA"));
            XElement rowdata = datapacket.Element("ROWDATA");

            XElement row = new XElement("ROW");
            // The shop number goes in Number, which is the attribute ShopNameDecodeJob reads, and
            // not in Index as the Edit job writes it.
            row.Add(new XAttribute("Number", file.ShopNumber));

            Int32 namesCount = file.Names.Count;

            // Five Name attributes are always written. With three names, Name4 and Name5 are empty
            // strings, and any names past the fifth are dropped.
            for (int i = 0; i < 5; i++)
            {
                if (i < namesCount)
                {
                    // A name "A\r\nB" reaches the output as A&#013;&#010;B once the replacement at
                    // serialization has run.
                    row.Add(new XAttribute("Name" + (i + 1).ToString(), file.Names[i].Text.Replace("\r\n", "&#013;&#010;")));
                }
                else
                {
                    row.Add(new XAttribute("Name" + (i + 1).ToString(), String.Empty));
                }
            }

            rowdata.Add(row);

            StreamWriter outStream = new StreamWriter(outputStream, System.Text.Encoding.GetEncoding((Int32)base.Device.EncodingCharacters));
            // Unescaping "&amp;#013;&amp;#010;" restores "&#013;&#010;" as line breaks after XAttribute escaping.
            // The declaration is prepended because ToString leaves it out.
            outStream.WriteLine(xml.Declaration + xml.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            // Flushing without disposing the writer keeps outputStream open.
            outStream.Flush();
        }
    }
}
