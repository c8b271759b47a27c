/*
 * Writes a YapDigiPrintFormatFile to the stream as the printer's XML format document. One
 * FORMATDATA root holds a FORMATCODE whose child elements carry the name, size, angle, gap and
 * feed settings, followed by two FORMATTYPE blocks. Each used field is turned into an XML fragment
 * by the field encoder and parsed back into an element. The device's linerless setting decides the
 * labeler and label type codes and forces preprint to zero.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodePrintFormatCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodePrintFormatCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            int linerLess = 0;
            // Linerless devices get code 1 here, which also yields labeltype 2 below; other
            // devices get 0 for both.
            if (Device.Linerless)
            {
                linerLess = 1;
            }

            // The caller must pass a YapDigiPrintFormatFile; any other type gives null here, and
            // the first member access throws.
            YapDigiPrintFormatFile PrintFormat = supportedFile as YapDigiPrintFormatFile;

            XDocument xDocument = new XDocument(
                      new XDeclaration("1.0", "utf-8", "yes"),
                      new XDocumentType("AW56FORMAT", null, null, string.Empty));

            XElement FormatData = new XElement("FORMATDATA", new XAttribute("version", "03.40"));
            xDocument.Add(FormatData);

            XElement formatCode = new XElement("FORMATCODE", new XAttribute("code", PrintFormat.PrintFormatNumber));
            FormatData.Add(formatCode);

            // The label type appears as the enum's text and the size as, for example, "60X40".
            // Only the text before the first " - " survives decoding.
            formatCode.Add(new XElement("formatname", new XText(PrintFormat.Name + " - " + $"{PrintFormat.LabelType}" + " - " + $"{PrintFormat.PrintFormatWidth}" + "X" + $"{PrintFormat.PrintFormatHeight}")));
            // en-US keeps a dot as the decimal separator, for example 60.5, whatever the machine
            // culture, so the decoder's invariant parse reads it back.
            formatCode.Add(new XElement("labelwidth", new XText(PrintFormat.PrintFormatWidth.ToString(new CultureInfo("en-US")))));
            formatCode.Add(new XElement("labelheight", new XText(PrintFormat.PrintFormatHeight.ToString(new CultureInfo("en-US")))));
            formatCode.Add(new XElement("formatangle", new XText(ConvertAngle(PrintFormat.PrintFormatAngle).ToString(new CultureInfo("en-US")))));
            formatCode.Add(new XElement("labelertype", new XText(linerLess.ToString())));
            formatCode.Add(new XElement("labeltype", new XText((linerLess * 2).ToString())));
            // Math.Round uses banker's rounding, so a gap of 2.5 becomes 2 and 3.5 becomes 4; the
            // current culture formats the resulting whole number.
            formatCode.Add(new XElement("gapsize", new XText(Math.Round(PrintFormat.GAP, 0).ToString())));
            formatCode.Add(new XElement("backfeed", new XText((PrintFormat.UseBackFeed) ? "1" : "0")));
            // The preprint element carries BackFeed or PrePrint depending on the backfeed flag,
            // except on linerless devices, where it is always 0.
            if (linerLess > 0)
            {
                formatCode.Add(new XElement("preprint", new XText("0")));
            }
            else
            {
                if (PrintFormat.UseBackFeed)
                {
                    formatCode.Add(new XElement("preprint", new XText(PrintFormat.BackFeed.ToString(new CultureInfo("en-US")))));
                }
                else
                {
                    formatCode.Add(new XElement("preprint", new XText(PrintFormat.PrePrint.ToString(new CultureInfo("en-US")))));
                }
            }

            // These five settings are always written as 0.
            formatCode.Add(new XElement("pasteposiotion", new XText("0")));
            formatCode.Add(new XElement("beltlabel", new XText("0")));
            formatCode.Add(new XElement("taglabel", new XText("0")));
            formatCode.Add(new XElement("rearfeed", new XText("0")));
            formatCode.Add(new XElement("frontfeed", new XText("0")));

            // Print type
            XElement formatType0 = new XElement("FORMATTYPE", new XAttribute("type", 0));
            formatCode.Add(formatType0);

            // Fields whose status is Unused are left out. Each kept field gets its own encoder
            // instance, and that encoder's output string must be exactly one well-formed element
            // for XElement.Parse to accept it.
            foreach (var item in PrintFormat.Fields)
            {
                if (item.Status != YapStatusTypes.Unused)
                {
                    string strItem = string.Empty;
                    new YapDigiDPS5600EncodePrintFormatFieldCsvJob(Device).ProcessJob(item, ref strItem);
                    XElement field = XElement.Parse(strItem);

                    formatType0.Add(field);
                }
            }

            // Print flags
            XElement formatType1 = new XElement("FORMATTYPE", new XAttribute("type", 1));
            formatCode.Add(formatType1);

            // This block repeats the same encoding of the same fields, so both FORMATTYPE blocks
            // hold identical items.
            foreach (var item in PrintFormat.Fields)
            {
                if (item.Status != YapStatusTypes.Unused)
                {
                    string strBarcode = string.Empty;
                    new YapDigiDPS5600EncodePrintFormatFieldCsvJob(Device).ProcessJob(item, ref strBarcode);
                    XElement field = XElement.Parse(strBarcode);

                    formatType1.Add(field);
                }
            }

            // The writer is flushed but not disposed, so the caller's stream stays open after this
            // call.
            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);

            // XDocument.ToString omits the declaration, so it is prepended by hand. The extra
            // "\r\n" plus WriteLine's own line ending close the output.
            streamWriter.WriteLine(xDocument.Declaration?.ToString() + xDocument.ToString() + "\r\n");
            streamWriter.Flush();
        }

        private int ConvertAngle(YapAngleTypes angle)
        {
            // Only four enum values have codes; any other angle, including Angle270, is written as
            // 0.
            if (angle == YapAngleTypes.Normal)
            {
                return 0;
            }
            else if (angle == YapAngleTypes.Angle90)
            {
                return 90;
            }
            else if (angle == YapAngleTypes.Angle270AndInverted)
            {
                return 270;
            }
            else if (angle == YapAngleTypes.Angle180PlusAngle90)
            {
                return 180;
            }

            return 0;
        }
    }
}
