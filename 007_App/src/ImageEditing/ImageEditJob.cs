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
        public ImageEditJob(YapDigiAbstractDevice i) : base(i) { }

		public override void ProcessJob(YapDigiAbstractFile i, Stream o)
		{
            YapDigiImageFile val = i as YapDigiImageFile;

            XDocument val2 = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "Image")));

            XElement val3 = val2.Element("Edit");

            XElement val4 = new XElement("ROW");

            val4.Add(new XAttribute("Index", val.ImageNumber));
            // The file name comes from the number, e.g. image 12 becomes "12.bmp".
            val4.Add(new XAttribute("ImageName", val.ImageNumber.ToString() + ".bmp"));
            // The "&" in the path is serialized as &amp;, and the "amp;" strip below turns it back
            // into a bare ampersand.
            val4.Add(new XAttribute("ImagePath", @"C:\700_Console\Label\logos & pictures\" + val.ImageNumber.ToString() + ".bmp"));

            val3.Add(val4);

            StreamWriter val5 = new StreamWriter(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            val5.WriteLine(val2.Declaration + val2.ToString().Replace("amp;", string.Empty));
            val5.Flush();
		}
	}
}
