/*
 * Turns the printer's XML print-format document into a YapDigiPrintFormatFile. The FORMATCODE
 * element supplies the format number, name, label size, angle, gap and feed settings. Each
 * FORMATITEM is rewrapped as a small document of its own and handed to the field decoder, and the
 * decoded fields are collected in Fields. The two private converters map the device's text codes
 * for backfeed and angle onto the model's bool and enum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Xml;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodePrintFormatCsvJob : Dps5600Printing.Dps5600FormatJob
    {
        public YapDigiDPS5600DecodePrintFormatCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            YapDigiPrintFormatFile result = new YapDigiPrintFormatFile();
            XmlDocument doc = new XmlDocument();
            // With no resolver, any DOCTYPE or external entity the input refers to is never
            // fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(dataString);

            XmlNodeList formatCodes = doc.SelectNodes("//FORMATCODE");

            // The format number comes from the first attribute of the first FORMATCODE. The loop
            // below overwrites the other scalar properties on each pass, so with several
            // FORMATCODE elements the last one's values remain.
            result.PrintFormatNumber = int.Parse(formatCodes[0].Attributes[0].Value);

            foreach (XmlNode formatCode in formatCodes)
            {
                 IEnumerable<XmlNode> desendants = formatCode.ChildNodes.OfType<XmlNode>();

                 // The name element holds parts joined by " - ", the way the encoder writes name,
                 // label type and size. Only the first part becomes Name, so "Bread - 3 - 60X40"
                 // gives "Bread".
                 string[] splitName = desendants.FirstOrDefault(m => m.Name == "formatname")?.InnerText.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);

                 if (splitName.Length > 0)
                 {
                     result.Name = splitName[0];
                     // Label type is the format number offset by 16, so format 3 gives enum value
                     // 19.
                     result.LabelType = (YapLabelTypes)(result.PrintFormatNumber + 16);
                 }

                 // Invariant culture makes "60.5" parse as 60.5 on any machine, which matches the
                 // en-US text the encoder writes.
                 result.PrintFormatWidth = double.Parse(desendants.FirstOrDefault(m => m.Name == "labelwidth")?.InnerText, CultureInfo.InvariantCulture);
                 result.PrintFormatHeight = double.Parse(desendants.FirstOrDefault(m => m.Name == "labelheight")?.InnerText, CultureInfo.InvariantCulture);
                 result.PrintFormatAngle = ConvertAngle(desendants.FirstOrDefault(m => m.Name == "formatangle")?.InnerText);
                 result.GAP = double.Parse(desendants.FirstOrDefault(m => m.Name == "gapsize")?.InnerText, CultureInfo.InvariantCulture);
                 result.UseBackFeed = ConvertBool(desendants.FirstOrDefault(m => m.Name == "backfeed")?.InnerText);
                 // One preprint element serves two properties: it fills BackFeed when the backfeed
                 // flag is on and PrePrint otherwise.
                 if (result.UseBackFeed)
                 {
                     result.BackFeed = double.Parse(desendants.FirstOrDefault(m => m.Name == "preprint")?.InnerText, CultureInfo.InvariantCulture);
                 }
                 else
                 {
                     result.PrePrint = double.Parse(desendants.FirstOrDefault(m => m.Name == "preprint")?.InnerText, CultureInfo.InvariantCulture);
                 }
                // The path begins with //, so it matches every FORMATITEM in the whole document,
                // not only those beneath this FORMATCODE.
                XmlNodeList formatItems = formatCode.SelectNodes("//FORMATITEM");

                for (int j = 0; j < formatItems.Count; j++)
                {
                    var decoder = new YapDigiDPS5600DecodePrintFormatFieldCsvJob(Device);
                    string fieldIndex = formatItems[j].Attributes[0].Value;
                    // The item's first attribute is taken as its code, and the item is rebuilt
                    // inside a FORMATDATA wrapper so the field decoder receives a complete
                    // document holding one item.
                    string fieldData = "<?xmlversion = \"1.0\" encoding = \"utf-8\"?><!DOCTYPE AW56FORMAT []><FORMATDATA version=\"06.10\"><FORMATITEM code=\"" + fieldIndex + "\">" + formatItems[j].InnerXml.ToString() + "</FORMATITEM></FORMATDATA>";

                    result.Fields.Add((YapDigiPrintFormatField)decoder.ProcessJob(fieldData));
                }
            }

            return result;
        }

        private bool ConvertBool(string backfeed)
        {
            // Only the exact text "0" gives false; a missing element (null), an empty string or
            // any other value gives true.
            if (backfeed == "0")
            {
                return false;
            }

            return true;
        }

        private YapAngleTypes ConvertAngle(string angle)
        {
            // Unknown or missing angle text falls back to Normal. "180" maps to
            // Angle180PlusAngle90 and "270" maps to Angle270, while the encoder writes 270 for
            // Angle270AndInverted.
            if (angle == "0")
            {
                return YapAngleTypes.Normal;
            }
            else if (angle == "90")
            {
                return YapAngleTypes.Angle90;
            }
            else if (angle == "270")
            {
                return YapAngleTypes.Angle270;
            }
            else if (angle == "180")
            {
                return YapAngleTypes.Angle180PlusAngle90;
            }

            return YapAngleTypes.Normal;
        }
    }
}
