/*
 * Parses one department record from XML text into a YapDigiDepartmentFile, taking the code from
 * the Number attribute and the name from the Name attribute of the root element. Failures are
 * caught and stored on the returned file instead of being thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace DepartmentDecoding
{
    sealed class DepartmentDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public DepartmentDecodeJob(YapDigiAbstractDevice i) : base(i) { }

        public override YapDigiAbstractFile ProcessJob(string i)
        {
            YapDigiDepartmentFile o = new YapDigiDepartmentFile();

            try
            {
                XElement val;
                using (XmlReader reader = XmlReader.Create(new StringReader(i), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                    val = XElement.Load(reader);

                // With Number="5" this gives code 5. Non-numeric text or a missing attribute
                // throws, and a missing Name leaves the code already set on the corrupted file.
                o.DepartmentCode = int.Parse(val.Attribute("Number").Value);
                o.DepartmentName = new YapDigiDeviceString(val.Attribute("Name").Value, Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.Normal);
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
