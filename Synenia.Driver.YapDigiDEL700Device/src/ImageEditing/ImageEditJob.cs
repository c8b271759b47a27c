using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace ImageEditing
{
	internal sealed class ImageEditJob : YapDigiDEL700AbstractEncodeJob
	{
        public ImageEditJob(YapDigiAbstractDevice device) : base(device) { }

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
            YapDigiImageFile imageFile = supportedFile as YapDigiImageFile;

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Image")));

            XElement editElement = document.Element("Edit");

            XElement row = new XElement("ROW");

            row.Add(new XAttribute("Index", imageFile.ImageNumber));
            // The file name comes from the number, e.g. image 12 becomes "12.bmp".
            row.Add(new XAttribute("ImageName", imageFile.ImageNumber.ToString() + ".bmp"));
            // The "&" in the path is serialized as &amp;.
            row.Add(new XAttribute("ImagePath", @"C:\700_Console\Label\logos & pictures\" + imageFile.ImageNumber.ToString() + ".bmp"));

            editElement.Add(row);

            StreamWriter writer = new StreamWriter(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            writer.WriteLine(document.Declaration + document.ToString());
            writer.Flush();
		}
	}
}
