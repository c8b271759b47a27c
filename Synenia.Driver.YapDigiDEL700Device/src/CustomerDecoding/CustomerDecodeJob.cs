/*
 * Parses one customer record from XML text into a YapDigiCustomerFile, taking the number and name
 * from attributes of the root element. Failures are caught and stored on the returned file instead
 * of being thrown, so callers have to check IsCorrupted.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CustomerDecoding
{
    sealed class CustomerDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public CustomerDecodeJob(YapDigiAbstractDevice i) : base(i) { }

        public override YapDigiAbstractFile ProcessJob(string i)
        {
            YapDigiCustomerFile o = new YapDigiCustomerFile();

            try
            {
                XElement val;
                using (XmlReader reader = XmlReader.Create(new StringReader(i), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                    val = XElement.Load(reader);

                // With <ROW CustomerNumber="12" CustomerName="Anna"/> this yields 12. A missing
                // attribute or non-numeric text throws, and if only the name is missing, the
                // number is already set when the file is marked corrupted.
                o.CustomerNumber = int.Parse(val.Attribute("CustomerNumber").Value);
                o.CustomerName = new YapDigiDeviceString(val.Attribute("CustomerName").Value, Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.Normal);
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
