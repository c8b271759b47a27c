using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace ImageLabelJobs
{
    internal sealed class ImageLabelXmlEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public ImageLabelXmlEncodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile file, Stream stream)
        {
            YapDigiFiles.YapDigiImageFile imageFile = file as YapDigiFiles.YapDigiImageFile;
            XDocument document = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Write", new XAttribute("set", "Image"))
            );
            XElement writeElement = document.Element("Write");
            writeElement.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));
            XElement dataPacket = writeElement.Element("DATAPACKET");
            dataPacket.Add(new XElement("METADATA"));
            XElement metaData = dataPacket.Element("METADATA");
            metaData.Add(new XElement("FIELDS"));
            XElement fields = metaData.Element("FIELDS");
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "ID"), new XAttribute("fieldtype", "i4")));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "ImageName"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 50)));
            // Element returns the first FIELD child. That is the ID field, because it was added
            // first, so PROVFLAGS attaches to ID; reordering the Add calls above would move it.
            XElement firstField = fields.Element("FIELD");
            firstField.Add(new XElement("PARAM", new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", 7), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));
            fields.Add(new XElement("FIELD", new XAttribute("attrname", "ImagePath"), new XAttribute("fieldtype", "bin.hex"), new XAttribute("SUBTYPE", "Text"), new XAttribute("WIDTH", 1)));
            metaData.Add(new XElement("PARAMS", new XAttribute("DEFAULT_ORDER", 1), new XAttribute("PRIMARY_KEY", 1), new XAttribute("LCID", 1033)));
            dataPacket.Add(new XElement("ROWDATA"));
            XElement rowData = dataPacket.Element("ROWDATA");
            XElement row = new XElement("ROW");
            // For ImageNumber 12 the row gets ID 12, ImageName "12.bmp" and an ImagePath ending in
            // "\12.bmp", so the image must be stored on the scale under its number.
            row.Add(new XAttribute("ID", imageFile.ImageNumber));
            row.Add(new XAttribute("ImageName", imageFile.ImageNumber.ToString() + ".bmp"));
            row.Add(new XAttribute("ImagePath", @"C:\700_Console\Label\logos & pictures\" + imageFile.ImageNumber.ToString() + ".bmp"));
            rowData.Add(row);
            // Text is encoded with the code page number the device reports in EncodingCharacters.
            // The writer is flushed but not disposed, so the caller's stream stays open.
            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((Int32)this.Device.EncodingCharacters));
            // The declaration is prepended by hand because ToString omits it. The "&" in the path
            // above stays escaped as "&amp;".
            writer.WriteLine(document.Declaration + document.ToString());
            // Without the flush, buffered text could stay in the writer and never reach the
            // stream.
            writer.Flush();
        }
    }
}
