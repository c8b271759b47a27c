/*
 * Turns an XML description of one print format field into a YapDigiPrintFormatField. ProcessJob
 * loads the text into an XmlDocument and reads the line count and field number from the first
 * FORMATITEM element. It then walks the PrintData and LineData children of the first
 * FORMATITEMCLDATA element and copies each recognised child value into the result. The private
 * Convert methods map numeric code strings to the Yap enums by exact text match and fall back to a
 * default member for anything else. Nothing is kept between calls, and each call builds and
 * returns a new object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Format job that decodes one field. The constructor only hands the device on to the base
    /// class, and all the work happens in ProcessJob.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodePrintFormatFieldCsvJob : Dps5600Printing.Dps5600FormatJob
    {

        public YapDigiDPS5600DecodePrintFormatFieldCsvJob(YapDigiAbstractDevice device) : base(device){}

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            // The result is created first and filled in step by step, so the early return below
            // gives an object with nothing set by this method.
            var position = new YapDigiPrintFormatField();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dataString);
            // Every FORMATITEM in the document is matched, wherever it sits, but only the first
            // one is read below.
            XmlNodeList formatitems = doc.SelectNodes("//FORMATITEM");

            // The stored line count comes from the formatitemprintcl child. If that child is
            // missing, the text is null and int.Parse throws, so the element must be present even
            // when the count is zero.
            int lines = int.Parse(formatitems[0].ChildNodes.OfType<XmlNode>().FirstOrDefault(m => m.Name == "formatitemprintcl")?.InnerText);

            // if there are no lines stored, then return empty YapDigiFormatField
            if(lines < 1) return position;
            
            // The field number is taken from the first attribute by position, not by name, so the
            // attribute order in the XML matters.
            string fieldnumber = formatitems[0].Attributes[0].Value;
            // A non-numeric value makes int.Parse throw. A number with no matching
            // YapDigiDPS5600FieldNames member still casts without error before it reaches
            // ToFieldName.
            position.Fieldname = ToFieldName((YapDigiDPS5600FieldNames)int.Parse(fieldnumber));

            // attention only the frist follwing list is supported.

            XmlNodeList formatitemcldata = doc.SelectNodes("//FORMATITEMCLDATA");

            // Both lists come from the first FORMATITEMCLDATA only. The relative paths select the
            // direct PrintData and LineData children of that element.
            XmlNodeList printDataList = formatitemcldata[0].SelectNodes("PrintData");
            XmlNodeList lineDataList = formatitemcldata[0].SelectNodes("LineData");

            //    <PrintData>
            //        <x>-0.413379</x>
            //        <y>-0.030054</y>
            //        <w>2.917969</w>
            //        <h>0.132324</h>
            //        <vAlign>0</vAlign>
            //        <lineMargin>2</lineMargin>
            //        <color>3</color>
            //        <charMargin>0</charMargin>
            //        <numdigits>10</numdigits>
            //        <fontPriority>2</fontPriority>
            //        <angle>0</angle>
            //        <igLF>1</igLF>
            //        <x>-0.413379</x>
            //        <y>-0.030054</y>
            //        <w>2.911499</w>
            //        <h>0.128333</h>
            //        <eolnWw>0</eolnWw>
            //        <wwSep></wwSep>
            //        <eolnSepPri>0</eolnSepPri>
            //        <barsize>0</barsize>
            //        <orgX>-0.39248</orgX>
            //        <orgY>0.009884</orgY>
            //        <condition>0</condition>
            //        <textno>2</textno>
            //        <thick>0.001801</thick>
            //        <context>0</context>
            //    </PrintData>
            foreach (var node in printDataList)
            {
                // Every PrintData block writes straight into the same result, so when several
                // blocks carry the same child, the last block's value wins. Within one block,
                // FirstOrDefault takes the first child of a given name, so in the sample the first
                // x, y, w and h are used and the repeated ones are ignored.
                IEnumerable<XmlNode> printDataNodes = ((XmlNode)node).ChildNodes.OfType<XmlNode>();

                // An absent child leaves the property as it was. A child that is present but empty
                // or not numeric makes Parse throw.
                if (printDataNodes.FirstOrDefault(m => m.Name == "x") != null)
                {
                       // The text is parsed with the invariant culture, so "-0.413379" is read
                       // with a point as decimal separator on any machine. Every
                       // Double.Parse in this method follows the same rule.
                       position.X = Double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "x")?.InnerText, CultureInfo.InvariantCulture);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "y") != null)
                {
                    position.Y = Double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "y")?.InnerText, CultureInfo.InvariantCulture);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "w") != null)
                {
                    position.Width = Double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "w")?.InnerText, CultureInfo.InvariantCulture);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "h") != null)
                {
                    position.Height = Double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "h")?.InnerText, CultureInfo.InvariantCulture);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "vAlign") != null)
                {
                    position.VerticalAlignment = ConvertVerticalAligmentTypes(printDataNodes.FirstOrDefault(m => m.Name == "vAlign")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "lineMargin") != null)
                {
                    position.LineMargin = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "lineMargin")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "color") != null)
                {
                    position.Color = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "color")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "charMargin") != null)
                {
                    position.CharMargin = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "charMargin")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "numdigits") != null)
                {
                    position.NumberDigits = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "numdigits")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "ref") != null)
                {
                    // Font priority is read from a child named ref and mapped by
                    // ConvertFieldFontPriority.
                    position.FontPriority = ConvertFieldFontPriority(printDataNodes.FirstOrDefault(m => m.Name == "ref")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "angle") != null)
                {
                    position.Angle = ConvertAngle(printDataNodes.FirstOrDefault(m => m.Name == "angle")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "igLF") != null)
                {
                    int value = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "igLF")?.InnerText);
                    // Convert.ToBoolean treats any non-zero integer as true, so "1" and "2" both
                    // set the flag and only "0" clears it. The same holds for eolnWw and
                    // eolnSepPri.
                    position.IgnoreLinefeed = Convert.ToBoolean(value);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "eolnWw") != null)
                {
                    int value = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "eolnWw")?.InnerText);
                    position.WordWrap = Convert.ToBoolean(value);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "wwSep") != null)
                {
                    // The separator text is stored exactly as it is, without trimming or parsing.
                    position.CharSeparator = printDataNodes.FirstOrDefault(m => m.Name == "wwSep")?.InnerText;
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "eolnSepPri") != null)
                {
                    int value = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "eolnSepPri")?.InnerText);
                    position.PrintCharSeparatorAtLineEnd = Convert.ToBoolean(value);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "barheight") != null)
                {
                    // barheight is checked after h, so when both are present, the bar height
                    // replaces the height read from h.
                    position.Height = double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "barheight")?.InnerText, CultureInfo.InvariantCulture);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "segment") != null)
                {
                    position.BarcodeSegments = ConvertBarcodeSegmentTypes(printDataNodes.FirstOrDefault(m => m.Name == "segment")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "barsize") != null)
                {
                    position.BarcodeSize = ConvertBarcodeSizes(printDataNodes.FirstOrDefault(m => m.Name == "barsize")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "condition") != null)
                {
                    position.Status = ConvertStatusTypes(printDataNodes.FirstOrDefault(m => m.Name == "condition")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "textno") != null)
                {
                    position.TextNumber = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "textno")?.InnerText);
                }
                if (printDataNodes.FirstOrDefault(m => m.Name == "context") != null)
                {
                    // The context value is stored as the image number.
                    position.ImageNumber = int.Parse(printDataNodes.FirstOrDefault(m => m.Name == "context")?.InnerText);
                }

                if (printDataNodes.FirstOrDefault(m => m.Name == "thick") != null)
                {
                    // The thickness is scaled by 8 before it becomes an integer. For the sample,
                    // 0.001801 * 8 = 0.014408, which becomes 0, while 0.25 would give 2.
                    double valuedouble = double.Parse(printDataNodes.FirstOrDefault(m => m.Name == "thick")?.InnerText, CultureInfo.InvariantCulture) * 8.0;
                    // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                    // neighbour, so 0.3125 * 8 = 2.5 becomes 2 and 0.4375 * 8 = 3.5 becomes 4.
                    // Results outside the int range throw OverflowException.
                    position.ThicknessFrame = Convert.ToInt32(valuedouble);
                }

            }

            //    <LineData>
            //        <align>0</align>
            //        <bstyle>0</bstyle>
            //        <bsep>84</bsep>
            //        <xscale>1.000000</xscale>
            //        <yscale>1.000000</yscale>
            //        <bfcolor>0</bfcolor>
            //        <bucolor>5</bucolor>
            //        <bbcolor>5</bbcolor>
            //        <brcolor>5</brcolor>
            //        <blcolor>5</blcolor>
            //        <mU>4</mU>
            //        <mD>4</mD>
            //        <mL>8</mL>
            //        <mR>8</mR>
            //        <skew>0.000000</skew>
            //        <intv>0</intv>
            //        <bprops>2</bprops>
            //        <nameno>-1</nameno>
            //        <data>
            //            <lineno>0</lineno>
            //            <b>0</b>
            //            <u>0</u>
            //            <i>0</i>
            //            <o>0</o>
            //            <color>0</color>
            //            <bg>0</bg>
            //            <row>0</row>
            //            <placed>0</placed>
            //            <spc>1.000000</spc>
            //            <shade>0.000000</shade>
            //            <hsep>0.000000</hsep>
            //            <left>0.000000</left>
            //            <max>5</max>
            //            <min>5</min>
            //            <font>Courier</font>
            //            <hscale>1.000000</hscale>
            //        </data>
            //    </LineData>
            foreach (var node in lineDataList)
            {
                // Only the align child of each LineData is used, and every other value in the
                // sample is skipped. With several LineData blocks, the last align wins.
                IEnumerable<XmlNode> lineDataNodes = ((XmlNode)node).ChildNodes.OfType<XmlNode>();

                if (lineDataNodes.FirstOrDefault(m => m.Name == "align") != null)
                {
                    position.Alignment = ConvertAligmentTypes(lineDataNodes.FirstOrDefault(m => m.Name == "align")?.InnerText);
                }
            }

            // If there were no PrintData or LineData children, the returned object carries only
            // the field name.
            return position;
        }

        /// <summary>
        /// The angle text must match exactly, so "0", unrecognised values such as "45", and null
        /// all give Normal. Only "90", "180" and "270" map to their own members.
        /// </summary>
        private YapAngleTypes ConvertAngle(string angle)
        {
            if (angle == "0") return YapAngleTypes.Normal;
            if (angle == "90") return YapAngleTypes.Angle90;
            if (angle == "270") return YapAngleTypes.Angle270;
            if (angle == "180") return YapAngleTypes.Angle180;
            
            return YapAngleTypes.Normal;
        }

        /// <summary>
        /// "1" maps to top and "2" to bottom. "0", null and any other text give None.
        /// </summary>
        private YapVerticalAlignmentTypes ConvertVerticalAligmentTypes(string type)
        {
            if (type == "1") return YapVerticalAlignmentTypes.VerticalAlignToTop;
            if (type == "2") return YapVerticalAlignmentTypes.VericalAligmentToBottom;

            return YapVerticalAlignmentTypes.None;
        }

        /// <summary>
        /// The ref value "0" selects Font2, and every other value, including "1" and null, selects
        /// Font1.
        /// </summary>
        private YapFieldFontPriority ConvertFieldFontPriority(string font)
        {
            if(font == "0") return YapFieldFontPriority.Font2;

            return YapFieldFontPriority.Font1;
        }
        /// <summary>
        /// "2" maps to right, "3" to center and "4" to wide. "0", "1" and any other text fall back
        /// to Left.
        /// </summary>
        private YapAlignmentTypes ConvertAligmentTypes(string types)
        {
            if (types == "2") return YapAlignmentTypes.Right;
            if (types == "3") return YapAlignmentTypes.Center;
            if (types == "4") return YapAlignmentTypes.Wide;

            return YapAlignmentTypes.Left;
        }
        /// <summary>
        /// The codes are offset by one against the member names: "1" gives Segment2, "2" gives
        /// Segment3 and "3" gives Segment4. "0" or unknown text gives Segment0.
        /// </summary>
        private YapBarcodeSegmentTypes ConvertBarcodeSegmentTypes(string types)
        {
            if (types == "1") return YapBarcodeSegmentTypes.Segment2;
            if (types == "2") return YapBarcodeSegmentTypes.Segment3;
            if (types == "3") return YapBarcodeSegmentTypes.Segment4;
            return YapBarcodeSegmentTypes.Segment0;
        }
        /// <summary>
        /// "1" maps to small, "2" to normal and "3" to large. "0" and all unmatched text give
        /// Verysmall.
        /// </summary>
        private YapBarcodeSizes ConvertBarcodeSizes(string types)
        {
            if (types == "1") return YapBarcodeSizes.Small;
            if (types == "2") return YapBarcodeSizes.Normal;
            if (types == "3") return YapBarcodeSizes.Large;

            return YapBarcodeSizes.Verysmall;
        }
        /// <summary>
        /// The condition codes "1" to "7" map to Status1 through Status7 by exact match, so "0",
        /// "8" or a padded " 3" gives Status0.
        /// </summary>
        private YapStatusTypes ConvertStatusTypes(string types)
        {
            if (types == "1") return YapStatusTypes.Status1;
            if (types == "2") return YapStatusTypes.Status2;
            if (types == "3") return YapStatusTypes.Status3;
            if (types == "4") return YapStatusTypes.Status4;
            if (types == "5") return YapStatusTypes.Status5;
            if (types == "6") return YapStatusTypes.Status6;
            if (types == "7") return YapStatusTypes.Status7;
            
            return YapStatusTypes.Status0;
        }

    }
}
