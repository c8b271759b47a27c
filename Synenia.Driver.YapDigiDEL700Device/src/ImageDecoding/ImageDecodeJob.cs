/*
 * Parses one image record from XML text into a YapDigiImageFile, setting ImageNumber from the ID
 * attribute of the root element. Any failure is caught and recorded on the returned file instead
 * of being thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Del700ImageDecoding
{
    sealed class ImageDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public ImageDecodeJob(YapDigiAbstractDevice i) : base(i) { }

        public override YapDigiAbstractFile ProcessJob(string i)
        {
            YapDigiImageFile o = new YapDigiImageFile();

            try
            {
                XElement val;
                using (XmlReader reader = XmlReader.Create(new StringReader(i), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                    val = XElement.Load(reader);

                o.ImageNumber = int.Parse(val.Attribute("ID").Value);
                // Both attributes must be present: a missing one throws, and the file is marked
                // corrupted even though ImageNumber is already set.
                string ImageName = val.Attribute("ImageName").Value;
                string ImagePath = val.Attribute("ImagePath").Value;
            }
            catch (Exception ex)
            {
                o.IsCorrupted = true;
                o.CorruptedInfo = ex.ToString();
            }

            return o;
        }
    }
}
