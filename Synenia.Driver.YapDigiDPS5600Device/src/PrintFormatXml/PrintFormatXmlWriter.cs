/*
 * Converts one print-format field into an XML FORMATITEM element and writes it to a stream in the
 * device's code page. The stream overload maps the field's source name to a DPS5600 code and
 * builds a fixed skeleton. The skeleton holds a clamped print status, a FORMATITEMCLDATA section
 * with PrintData, LineData and Text, and a FORMATITEMCLDATAEX section. It then fills PrintData and
 * LineData through a series of independent blocks keyed on that code, and many of them first run
 * device sizing on a cloned field. The string overload runs the stream overload against a memory
 * stream, reads the text back and appends it, minus trailing line breaks, to the caller's string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace PrintFormatXml
{
    /// <summary>
    /// Encodes a single print-format field for a DPS5600-family device as XML. It relies on the
    /// field-name, angle, font-size and status conversions of the encode-job base and on the device
    /// that base holds for encoding, device type and field sizing. The class declares no fields of
    /// its own, so every value it writes comes from the field, the device or a constant in the
    /// method.
    /// </summary>
    internal sealed class PrintFormatXmlWriter :
                        Dps5600Labels.Dps5600EncodeJobBase
    {
        /// <summary>
        /// Passes the device straight to the base class. Every later lookup of encoding, device
        /// type and sizing goes through the stored Device, and both ProcessJob overloads cast it to
        /// YapAbstractDevice, so a device of another type fails with InvalidCastException on first
        /// use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrintFormatXmlWriter(
            YapDigiAbstractDevice device) : 
            base(device)
        {
        }

        /// <summary>
        /// Produces the field's XML as text by appending to returnValue rather than replacing it,
        /// so repeated calls collect several fields into one string. A null returnValue behaves
        /// like an empty string under the += below, so the first call needs no initialisation by
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, 
                                        ref string returnValue)
        {
            // A new in-memory stream per call, so the text read back holds only this field's XML
            // and nothing left over from an earlier field.
            MemoryStream stream = new MemoryStream();

            // The stream overload leaves the position at the end of what it wrote and does not
            // close the stream, which is what lets the rewind and read below work.
            ProcessJob(file, stream);

            // The rewind is required: the position still sits at the end of the written XML, and
            // without it ReadToEnd would return an empty string.
            stream.Seek(0, SeekOrigin.Begin);

            // Reads with the same code page the writer used, the device's EncodingCharacters cast
            // to int. Any difference between the two would turn characters outside ASCII into
            // different text on the way back.
            StreamReader sr = new StreamReader(stream, 
                                               Encoding.GetEncoding(
                                               (int)((YapAbstractDevice)Device).EncodingCharacters));
            // WriteLine in the stream overload ends the XML with a line break. TrimEnd strips
            // every trailing CR and LF, so each appended field ends at its closing tag, while line
            // breaks inside the indented XML are kept.
            returnValue += sr.ReadToEnd().TrimEnd('\r', '\n');

            // Releases the memory stream; the reader built on it is not used after this point.
            stream.Close();
        }

        /// <summary>
        /// Builds the XML for one field and writes it to the given stream. Control passes through
        /// every block below in order, and each block tests the DPS5600 code and, on a match,
        /// appends its own fixed set of child elements. Nothing is written to the stream until the
        /// very end, so an exception thrown in any block leaves the stream untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, 
                                        Stream stream)
        {
            // The file must be a YapDigiPrintFormatField. With the as operator any other type
            // gives null, and the next line then throws NullReferenceException when it reads
            // Fieldname.
            YapDigiPrintFormatField field = file as YapDigiPrintFormatField;

            // This DPS5600 code drives every branch below and also becomes the root's code
            // attribute. InRange compares it by its integer value, while switch statements and
            // equality tests use enum member names.
            YapDigiDPS5600FieldNames fieldname = this.ToDps5600FieldName(field.Fieldname);

            // Computed once and written as the pre element of both the main and the EX Text
            // sections.
            string pre = this.GetFontSizeCode(field.CharacterSize);

            // var starts at 0 and becomes 1 only for a linerless field on a device whose type is
            // exactly "DPS5600LL". Every branch that emits a var element writes this same value,
            // so it is the only setting that depends on the device model.
            int var = 0;

            // String == in C# is an ordinal, case-sensitive comparison, so "dps5600LL" or a type
            // with trailing spaces leaves var at 0.
            if (((YapAbstractDevice)Device).DeviceType == "DPS5600LL")
            {
                if (field.Linerless == true)
                {
                    var = 1;
                }
            }

            // Root element of the output. The code attribute is the integer value of the DPS5600
            // code, e.g. a code whose value is 26 yields code="26".
            XElement xdocument =
                new XElement("FORMATITEM",
                                  new XAttribute("code",
                                  ((int)fieldname).ToString()));

            // Any positive status category collapses to 1 for formatitemprintcl, so categories 1,
            // 2 or 5 all write "1". A category of 0 stays "0", and a negative result passes
            // through unchanged. Branches that later reassign status for their condition element
            // use the raw, unclamped value.
            int status = this.GetStatusCategory(field.Status);
            if (status > 0)
            {
                status = 1;
            }
            // Elements appear in the order they are added, so formatitemprintcl is the first child
            // of the root, ahead of FORMATITEMCLDATA.
            xdocument.Add(new XElement("formatitemprintcl", 
                                        new XText(status.ToString())));


            // FORMATITEMCLDATA is attached to the root for every field. Even a code that matches
            // no branch still gets this section, with empty PrintData and LineData and a filled
            // Text.
            XElement Formatitemcldata =
                            new XElement("FORMATITEMCLDATA");
            xdocument.Add(Formatitemcldata);

            XElement printdata =
                        new XElement("PrintData");
            Formatitemcldata.Add(printdata);

            // Each branch below adds exactly one align element here. For an unmatched code
            // LineData stays empty.
            XElement linedata =
                        new XElement("LineData");
            Formatitemcldata.Add(linedata);

            // The Text defaults are the same for every field: size 16.0, flag 0 and the fixed font
            // name. Only pre depends on the field, through its character size.
            XElement text =
                        new XElement("Text");
            Formatitemcldata.Add(text);
            text.Add(new XElement("size", new XText("16.0")));
            text.Add(new XElement("flag", new XText("0")));
            text.Add(new XElement("font", new XText("DejaVu Sans Mono")));
            text.Add(new XElement("pre", new XText(pre)));

            // The EX section is built for every field but is added to the root only inside the
            // branch for codes 1 through 6 and Producer. It therefore appears in the output only
            // for those fields, after FORMATITEMCLDATA.
            XElement ex =
                        new XElement("FORMATITEMCLDATAEX");
            XElement printdataex =
                        new XElement("PrintData");
            ex.Add(printdataex);

            XElement linedataex =
                        new XElement("LineData");
            ex.Add(linedataex);

            XElement textex =
                        new XElement("Text");
            ex.Add(textex);
            // Uses the same Text defaults as the main section, so the two sections agree on size,
            // font and pre whenever the EX section is attached.
            textex.Add(new XElement("size", new XText("16.0")));
            textex.Add(new XElement("flag", new XText("0")));
            textex.Add(new XElement("font", new XText("DejaVu Sans Mono")));
            textex.Add(new XElement("pre", new XText(pre)));

            //TEXT (Strings)
            if (InRange(fieldname, 1, 6) ||
                fieldname == YapDigiDPS5600FieldNames.Producer)
            {
                // Plain text branch for codes 1 through 6 and for Producer. This block and every
                // one after it is a standalone test, not part of an else chain, so a code matching
                // two blocks would append two sets of elements to the same PrintData. The numeric
                // ranges used below do not overlap one another. No sizing call is made here, so x,
                // y, w and h are the field's stored values.
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                // Coordinates, color and size go through an en-US CultureInfo, so a fractional
                // value prints with a period, e.g. 12.5 rather than 12,5 under a comma-decimal
                // thread culture. A new CultureInfo is created for each value formatted this way.
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                // Angle maps the field's angle to the DPS5600 angle type, and the cast writes that
                // enum's integer value rather than its name.
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                // charMargin and lineMargin use the default ToString, not the en-US culture
                // applied to x through h.
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                // The test is on the source field name, YapFieldNames.Comment, not on the mapped
                // DPS5600 code. Only a Comment field passes its IgnoreLinefeed setting through,
                // where Convert.ToByte gives 1 for true and 0 for false. Every other field in this
                // branch writes "0".
                if (field.Fieldname == YapFieldNames.Comment)
                {
                    printdata.Add(new XElement("igLF",
                    new XText(Convert.ToByte(field.IgnoreLinefeed).ToString())));
                }
                else
                {
                    printdata.Add(new XElement("igLF",
                    new XText("0")));
                }

                // The flags from here to tagStretch are constants, written the same for every
                // field in this branch.
                printdata.Add(new XElement("igLFline",
                    new XText("1")));
                printdata.Add(new XElement("delL",
                    new XText("0")));
                printdata.Add(new XElement("delLline",
                    new XText("1")));
                printdata.Add(new XElement("tagStretch",
                    new XText("0")));

                // VerticalAlign returns "0", "1" or "2", and any value it does not list falls back
                // to "0".
                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                // ref carries the field's FontPriority as its integer value.
                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                // Writes the 0 or 1 computed from the device type and the linerless flag at the
                // top of the method.
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                // Only this branch, the 7–9 branch and the Quantity branch derive align from the
                // field's Alignment. Most other branches hard-code "1", which is the same code
                // CharacterAlign returns for Left.
                linedata.Add(new XElement("align", 
                    new XText(this.CharacterAlign(field.Alignment))));

                // The EX LineData gets the same align, so both sections agree once the EX section
                // is attached below.
                linedataex.Add(new XElement("align",
                    new XText(this.CharacterAlign(field.Alignment))));

                // Word wrap, the wrap separator and printing the separator at line end are
                // likewise passed through only for a Comment field. Other fields write 0, an empty
                // separator and 0.
                if (field.Fieldname == YapFieldNames.Comment)
                {
                    printdataex.Add(new XElement("eolnWw",
                    new XText(Convert.ToByte(field.WordWrap).ToString())));
                }
                else
                {
                    printdataex.Add(new XElement("eolnWw",
                    new XText("0")));
                }

                if (field.Fieldname == YapFieldNames.Comment)
                {
                    // XText rejects a null string with ArgumentNullException, so a Comment field
                    // must carry a non-null CharSeparator when it reaches this line.
                    printdataex.Add(new XElement("wwSep",
                    new XText(field.CharSeparator)));
                }
                else
                {
                    printdataex.Add(new XElement("wwSep",
                    new XText("")));
                }
                if (field.Fieldname == YapFieldNames.Comment)
                {
                    printdataex.Add(new XElement("eolnSepPri",
                    new XText(Convert.ToByte(field.PrintCharSeparatorAtLineEnd).ToString())));
                }
                else
                {
                    printdataex.Add(new XElement("eolnSepPri",
                    new XText("0")));
                }
                // The fc and fHAlign settings that follow are fixed constants for every field in
                // this branch.
                printdataex.Add(new XElement("fc",
                    new XText("0")));
                printdataex.Add(new XElement("fcLine",
                    new XText("1")));
                printdataex.Add(new XElement("fcPoint",
                    new XText("16")));
                printdataex.Add(new XElement("fcHAlign",
                    new XText("0")));
                printdataex.Add(new XElement("fHAlign",
                    new XText("-1")));

                // Adding ex here places FORMATITEMCLDATAEX after FORMATITEMCLDATA in the output.
                // This is the only place in the method where the EX section is attached to the
                // root.
                xdocument.Add(ex);
            }

            if (InRange(fieldname, 7, 9))
            {
                // Codes 7 through 9 follow the text layout without its EX-only settings and write
                // igLF as a constant 0. They add include, vertical and horizontal flags, which
                // elsewhere appear only in the FreeGroup branch. Sizes are the stored values,
                // since no sizing call is made.
                printdata.Add(new XElement("x", 
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("igLF",
                    new XText("0")));
                printdata.Add(new XElement("igLFline",
                    new XText("1")));
                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("include",
                    new XText("0")));
                printdata.Add(new XElement("vertical",
                    new XText("0")));
                printdata.Add(new XElement("horizontal",
                    new XText("0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText(this.CharacterAlign(field.Alignment))));

                linedataex.Add(new XElement("align",
                    new XText(this.CharacterAlign(field.Alignment))));
            }

            // Numeric fields are matched by name and share one layout that carries a digit count.
            switch (fieldname)
            {
                case YapDigiDPS5600FieldNames.PLUNumber:
                case YapDigiDPS5600FieldNames.ShopNumber:
                case YapDigiDPS5600FieldNames.ProducerNumber:
                case YapDigiDPS5600FieldNames.SequenceNumber1:
                case YapDigiDPS5600FieldNames.SequenceNumber2:
                case YapDigiDPS5600FieldNames.SequenceNumber3:
                case YapDigiDPS5600FieldNames.SequenceNumber4:
                case YapDigiDPS5600FieldNames.SequenceNumber5:
                case YapDigiDPS5600FieldNames.FreeCode1:
                case YapDigiDPS5600FieldNames.FreeCode2:
                case YapDigiDPS5600FieldNames.FreeCode3:
                case YapDigiDPS5600FieldNames.FreeCode4:
                case YapDigiDPS5600FieldNames.WeekOfTheYear:
                case YapDigiDPS5600FieldNames.DayOfTheWeek:
                case YapDigiDPS5600FieldNames.ProductionNumber:
                case YapDigiDPS5600FieldNames.TraceabilityNumber:
                case YapDigiDPS5600FieldNames.MachineNumberForMixedMeatNumber:
                case YapDigiDPS5600FieldNames.SequenceNumberForMixedMeat:
                    //NUMBER
                    field = field.Clone();
                    
                    // field is first rebound to the result of Clone, so the sizing call and every
                    // value read below use that object rather than the field the caller passed in.
                    // The x, y, w and h written next are read after sizing. The second argument is
                    // null here, and only the embedded-string branches pass a text file.
                    this.Device.CalculateFieldSize(field, null);

                    printdata.Add(new XElement("x",
                        new XText(field.X.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("y",
                        new XText(field.Y.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("color",
                        new XText(field.Color.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("w",
                        new XText(field.Width.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("h",
                        new XText(field.Height.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("angle",
                        new XText(((int)this.Angle(field.Angle)).ToString())));
                    printdata.Add(new XElement("charMargin",
                        new XText(field.CharMargin.ToString())));
                    printdata.Add(new XElement("lineMargin",
                        new XText(field.LineMargin.ToString())));

                    printdata.Add(new XElement("vAlign",
                        new XText(this.VerticalAlign(field.VerticalAlignment))));
                    // A NumberDigits of 0 is written as the default "9", and any other value is
                    // written as it stands, e.g. 6 gives "6".
                    printdata.Add(new XElement("numdigits",
                        new XText((field.NumberDigits != 0) ? 
                                    field.NumberDigits.ToString() : "9")));
                    // zero is 0 for numbers and times and 1 for dates.
                    printdata.Add(new XElement("zero",
                        new XText("0")));
                    printdata.Add(new XElement("var",
                        new XText(var.ToString())));
                    printdata.Add(new XElement("tbl",
                        new XText("0")));

                    // Number fields ignore the field's Alignment and always write align code 1.
                    linedata.Add(new XElement("align",
                        new XText("1")));

                    linedataex.Add(new XElement("align",
                        new XText("1")));

                    break;
            }

            // Quantity and codes 16 through 18 are sized on a clone like numbers, but they take
            // align from the field's Alignment and write no digit count.
            if (fieldname == YapDigiDPS5600FieldNames.Quantity ||
                InRange(fieldname, 16, 18))
            {
                //ITEMNUMBER
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                // Unlike the number branch, this one writes hv and has no numdigits or zero
                // element.
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                // align follows the field's Alignment through CharacterAlign, e.g. Right gives
                // "2", where the number branch above always writes "1".
                linedata.Add(new XElement("align",
                    new XText(this.CharacterAlign(field.Alignment))));

                linedataex.Add(new XElement("align",
                    new XText(this.CharacterAlign(field.Alignment))));
            }

            // QuantityUnit is sized on a clone but writes no charMargin or lineMargin. Its ref is
            // the constant 1, not the field's FontPriority, and it adds qtyinc fixed at 0.
            if (fieldname == YapDigiDPS5600FieldNames.QuantityUnit)
            {
                //ITEMUNIT
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("qtyinc",
                    new XText("0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("ref",
                    new XText("1")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Barcode layout for codes 19 through 23. There is no clone, no sizing call and no w
            // or h element, and the stored Height goes into barheight instead.
            if (InRange(fieldname, 19, 23))
            {
                //BARCODE39
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));

                // hreadable, testbar and barflag are written as constant 0 whatever the field
                // holds.
                printdata.Add(new XElement("hreadable",
                    new XText("0")));
                // segment and barsize are the integer values of the field's BarcodeSegments and
                // BarcodeSize.
                printdata.Add(new XElement("segment",
                    new XText(((int)field.BarcodeSegments).ToString())));
                printdata.Add(new XElement("testbar",
                    new XText("0")));

                printdata.Add(new XElement("barflag",
                    new XText("0")));
                printdata.Add(new XElement("barheight",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));

                printdata.Add(new XElement("barsize",
                    new XText(((int)field.BarcodeSize).ToString())));

                // status is reassigned to the raw category here, without the clamp applied
                // earlier. condition can therefore carry values above 1, e.g. a category of 3
                // writes "3", while formatitemprintcl already holds "1".
                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                // sell 0 and traceno -1 are constants shared by every branch that writes a
                // condition element.
                printdata.Add(new XElement("traceno",
                    new XText("-1")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 24 and 25 use the same barcode layout as 19 through 23, with baritemcl fixed
            // at -1 placed between barheight and barsize.
            if (InRange(fieldname, 24, 25))
            {
                //BARCODE13
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));

                printdata.Add(new XElement("hreadable",
                    new XText("0")));
                printdata.Add(new XElement("segment",
                    new XText(((int)field.BarcodeSegments).ToString())));
                printdata.Add(new XElement("testbar",
                    new XText("0")));

                printdata.Add(new XElement("barflag",
                    new XText("0")));
                printdata.Add(new XElement("barheight",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                
                printdata.Add(new XElement("baritemcl",
                    new XText("-1")));


                printdata.Add(new XElement("barsize",
                    new XText(((int)field.BarcodeSize).ToString())));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Price layout for codes 26–27, 29–30 and 51–52; codes 28 and 31 through 50 are not
            // matched by this test. Values are sized on a clone, and align is fixed at 1.
            if (InRange(fieldname, 26, 27) ||
                InRange(fieldname, 29, 30) ||
                InRange(fieldname, 51, 52))
            {
                //PRICE
                field = field.Clone();
                // Passes null for the text file, as the other price branches do.
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // RecycleMark uses an image-style layout: position, size, angle and a condition from
            // the raw status category. It writes no margins, vAlign or tbl element, and no sizing
            // call is made.
            if (fieldname == YapDigiDPS5600FieldNames.RecycleMark)
            {
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle", new XText(((int)this.Angle(field.Angle)).ToString())));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 53 and 54 use the price layout with an extra strikethrough element fixed at 0,
            // written between vAlign and hv.
            if (InRange(fieldname, 53, 54))
            {
                //PRICE2
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("strikethrough",
                    new XText("0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 55 and 56 produce the same elements, in the same order, as the 26–27 price
            // branch.
            if (InRange(fieldname, 55, 56))
            {
                //PRICE
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // DiscountAmount uses the price layout with minus fixed at 1, written between vAlign
            // and hv.
            if (fieldname == YapDigiDPS5600FieldNames.DiscountAmount)
            {
                //ADPRICE
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("minus",
                    new XText("1")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // These named price fields and codes 101 through 106 share the plain price layout.
            // Each condition is a plain equality or range test, so the order of the terms does not
            // change the result.
            if (fieldname == YapDigiDPS5600FieldNames.POPPrice ||
                fieldname == YapDigiDPS5600FieldNames.SecondaryPrice ||
                fieldname == YapDigiDPS5600FieldNames.SecondaryUnitPrice ||
                fieldname == YapDigiDPS5600FieldNames.AveragePrice ||
                fieldname == YapDigiDPS5600FieldNames.FixedUnitPrice ||
                fieldname == YapDigiDPS5600FieldNames.BulkPrice ||
                fieldname == YapDigiDPS5600FieldNames.MainPrice_TaxExcluded ||
                fieldname == YapDigiDPS5600FieldNames.TaxAmount ||
                fieldname == YapDigiDPS5600FieldNames.POPMainPrice_TaxExcluded ||
                fieldname == YapDigiDPS5600FieldNames.SubTotalOrGrandTotalPrice ||
                fieldname == YapDigiDPS5600FieldNames.PriceAfterCalculation ||
                fieldname == YapDigiDPS5600FieldNames.UnitPriceAfterCalculation ||
                fieldname == YapDigiDPS5600FieldNames.POPPriceAfterCalculation ||
                fieldname == YapDigiDPS5600FieldNames.MainPriceAfterDiscount_TaxExcluded ||
                InRange(fieldname, 101, 106) ||
                fieldname == YapDigiDPS5600FieldNames.SubTotalOrGrandTotalWeight)
            {
                //PRICE
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // MainPriceBeforeDiscount_TaxExcluded uses the same strikethrough layout as codes 53
            // and 54.
            if (fieldname == YapDigiDPS5600FieldNames.MainPriceBeforeDiscount_TaxExcluded)
            {
                //PRICE2
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("strikethrough",
                    new XText("0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // AdvantageUnitPrice writes the same elements as DiscountAmount, including minus 1.
            if (fieldname == YapDigiDPS5600FieldNames.AdvantageUnitPrice)
            {
                //ADPRICE
                field = field.Clone();
                this.Device.CalculateFieldSize(field, null);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("minus",
                    new XText("1")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Date fields are matched by name and sized on a clone. Their remaining settings are
            // constants: zero 1, separate 0, sepChg 0, sepSize 16.0, date 4 and yeardigits 1. None
            // of these depend on the field.
            switch (fieldname)
            {
                case YapDigiDPS5600FieldNames.PackedDate:
                case YapDigiDPS5600FieldNames.SellByDate:
                case YapDigiDPS5600FieldNames.TasteByDate:
                case YapDigiDPS5600FieldNames.UseByDate:
                case YapDigiDPS5600FieldNames.POPPackedDate:
                case YapDigiDPS5600FieldNames.POPSellByDate:
                case YapDigiDPS5600FieldNames.POPTasteByDate:
                case YapDigiDPS5600FieldNames.POPUseByDate:
                case YapDigiDPS5600FieldNames.InternalDate:
                case YapDigiDPS5600FieldNames.RefferenceDate:
                    //DATE
                    field = field.Clone();

                    this.Device.CalculateFieldSize(field, null);

                    printdata.Add(new XElement("x",
                        new XText(field.X.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("y",
                        new XText(field.Y.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("color",
                        new XText(field.Color.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("w",
                        new XText(field.Width.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("h",
                        new XText(field.Height.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("angle",
                        new XText(((int)this.Angle(field.Angle)).ToString())));
                    printdata.Add(new XElement("charMargin",
                        new XText(field.CharMargin.ToString())));
                    printdata.Add(new XElement("lineMargin",
                        new XText(field.LineMargin.ToString())));

                    printdata.Add(new XElement("vAlign",
                        new XText(this.VerticalAlign(field.VerticalAlignment))));
                    printdata.Add(new XElement("zero",
                        new XText("1")));
                    printdata.Add(new XElement("separate",
                        new XText("0")));
                    printdata.Add(new XElement("sepChg",
                        new XText("0")));
                    // sepSize uses the same 16.0 as the size elements of the Text sections.
                    printdata.Add(new XElement("sepSize",
                        new XText("16.0")));
                    printdata.Add(new XElement("date",
                        new XText("4")));
                    printdata.Add(new XElement("yeardigits",
                        new XText("1")));
                    printdata.Add(new XElement("hv",
                        new XText("0")));
                    printdata.Add(new XElement("var",
                        new XText(var.ToString())));
                    printdata.Add(new XElement("tbl",
                        new XText("0")));

                    linedata.Add(new XElement("align",
                        new XText("1")));

                    linedataex.Add(new XElement("align",
                        new XText("1")));

                    break;
            }

            // Time fields are matched by name and sized on a clone. zero, sepChg, sepSize, hour,
            // minute and hmk are all constants, so every time field gets the same settings apart
            // from position, size, angle, margins and vertical alignment.
            switch (fieldname)
            {
                case YapDigiDPS5600FieldNames.PackedTime:
                case YapDigiDPS5600FieldNames.SellByTime:
                case YapDigiDPS5600FieldNames.TasteByTime:
                case YapDigiDPS5600FieldNames.UseByTime:
                case YapDigiDPS5600FieldNames.POPPackedTime:
                case YapDigiDPS5600FieldNames.POPSellByTime:
                case YapDigiDPS5600FieldNames.POPTasteByTime:
                case YapDigiDPS5600FieldNames.POPUseByTime:
                case YapDigiDPS5600FieldNames.InternalTime:
                    //TIME
                    field = field.Clone();

                    this.Device.CalculateFieldSize(field, null);

                    printdata.Add(new XElement("x",
                        new XText(field.X.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("y",
                        new XText(field.Y.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("color",
                        new XText(field.Color.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("w",
                        new XText(field.Width.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("h",
                        new XText(field.Height.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("angle",
                        new XText(((int)this.Angle(field.Angle)).ToString())));
                    printdata.Add(new XElement("charMargin",
                        new XText(field.CharMargin.ToString())));
                    printdata.Add(new XElement("lineMargin",
                        new XText(field.LineMargin.ToString())));

                    printdata.Add(new XElement("vAlign",
                        new XText(this.VerticalAlign(field.VerticalAlignment))));
                    printdata.Add(new XElement("zero",
                        new XText("0")));
                    printdata.Add(new XElement("sepChg",
                        new XText("0")));
                    printdata.Add(new XElement("sepSize",
                        new XText("16.0")));
                    printdata.Add(new XElement("hour",
                        new XText("0")));
                    printdata.Add(new XElement("minute",
                        new XText("1")));
                    printdata.Add(new XElement("hmk",
                        new XText("0")));
                    printdata.Add(new XElement("hv",
                        new XText("0")));
                    printdata.Add(new XElement("var",
                        new XText(var.ToString())));
                    printdata.Add(new XElement("tbl",
                        new XText("0")));

                    linedata.Add(new XElement("align",
                        new XText("1")));

                    linedataex.Add(new XElement("align",
                        new XText("1")));

                    break;
            }

            // FreeGroup is not sized, so the stored width and height are written unchanged.
            if (fieldname == YapDigiDPS5600FieldNames.FreeGroup)
            {
                //FGROUP
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                // numdigits is always "9" here, unlike the number branch, which uses the field's
                // NumberDigits when it is non-zero.
                printdata.Add(new XElement("numdigits",
                    new XText("9")));
                printdata.Add(new XElement("zero",
                    new XText("0")));
                printdata.Add(new XElement("include",
                    new XText("0")));
                printdata.Add(new XElement("vertical",
                    new XText("0")));
                printdata.Add(new XElement("horizontal",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 202 through 206 match the FreeGroup layout without its include, vertical and
            // horizontal flags, and are also unsized.
            if (InRange(fieldname, 202, 206))
            {
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("numdigits",
                    new XText("9")));
                printdata.Add(new XElement("zero",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Calorie uses the plain layout with the stored size and align fixed at 1.
            if (fieldname == YapDigiDPS5600FieldNames.Calorie)
            {
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // ProductionCode uses a text-like layout without sizing: igLF 0, igLFline 1 and ref
            // from FontPriority.
            if (fieldname == YapDigiDPS5600FieldNames.ProductionCode)
            {
                printdata.Add(new XElement("x",
                   new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("igLF",
                    new XText("0")));
                printdata.Add(new XElement("igLFline",
                    new XText("1")));
                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 209–212, 224–225 and GTIN share the unsized plain layout also used for
            // Calorie.
            if (InRange(fieldname, 209, 212) ||
                InRange(fieldname, 224, 225) ||
                fieldname == YapDigiDPS5600FieldNames.GTIN)
            {
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // QR layout for codes 251 through 270 and 851 through 870. The stored width and height
            // are written as w and h, and Height is written again as barheight. method, ecc, cell
            // and QRigLF are fixed at 0, and condition carries the raw status category.
            if (InRange(fieldname, 251, 270) ||
                InRange(fieldname, 851, 870))
            {
                //QRCODE
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("barheight",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("method",
                    new XText("0")));
                printdata.Add(new XElement("ecc",
                    new XText("0")));
                printdata.Add(new XElement("cell",
                    new XText("0")));
                printdata.Add(new XElement("QRigLF",
                    new XText("0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                // ref from FontPriority is written for these codes too, after the QR settings.
                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Embedded strings, codes 301 through 320 and 901 through 920, reuse the QR element
            // set and add textno.
            if (InRange(fieldname, 301, 320) ||
                InRange(fieldname, 901, 920))
            {
                //EmbedString
                field = field.Clone();

                // The sizing call receives field.TextFile as its second argument, where every
                // other sized branch passes null. The following x, y, w and h are read from the
                // sized clone.
                this.Device.CalculateFieldSize(field, field.TextFile);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("barheight",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("method",
                    new XText("0")));
                printdata.Add(new XElement("ecc",
                    new XText("0")));
                printdata.Add(new XElement("cell",
                    new XText("0")));
                printdata.Add(new XElement("QRigLF",
                    new XText("0")));

                // textno records the field's TextNumber; no other branch writes this element.
                printdata.Add(new XElement("textno",
                    new XText(field.TextNumber.ToString())));
                
                printdata.Add(new XElement("hv",
                    new XText("0")));

                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 351 through 370 and 401 through 410 get the same unsized image-style elements
            // as RecycleMark.
            if (InRange(fieldname, 351, 370) ||
                InRange(fieldname, 401, 410))
            {
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle", new XText(((int)this.Angle(field.Angle)).ToString())));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 431 through 435 use the image-style layout plus fsd and nonfsd, both fixed at
            // -1.
            if (InRange(fieldname, 431, 435))
            {
                //QR2XSelect
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("fsd",
                    new XText("-1")));
                printdata.Add(new XElement("nonfsd",
                    new XText("-1")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 451–470, 923–927 and 930–931 are sized against field.TextFile like the
            // embedded strings. They are written with the text-style elements igLF, igLFline and
            // ref, and carry no QR or textno elements.
            if (InRange(fieldname, 451, 470) ||
                InRange(fieldname, 923, 927) ||
                InRange(fieldname, 930, 931))
            {
                //EmbedPriceString
                field = field.Clone();

                this.Device.CalculateFieldSize(field, field.TextFile);

                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("igLF",
                    new XText("0")));
                printdata.Add(new XElement("igLFline",
                    new XText("1")));
                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("ref",
                    new XText(((int)field.FontPriority).ToString())));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 501 through 520 describe a rectangle with only position, color, size and
            // thick. They have no angle or var element, so the linerless flag does not reach this
            // output.
            if (InRange(fieldname, 501, 520))
            {
                //RECT
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                // thick is ThicknessFrame divided by 8.0 and printed in en-US form, e.g. 4 gives
                // "0.5", 12 gives "1.5" and 16 gives "2".
                printdata.Add(new XElement("thick",
                    new XText((field.ThicknessFrame / 8.0).ToString(new CultureInfo("en-US")))));
                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Codes 541 through 543 describe a frame, with the same thick conversion as the
            // rectangle plus corner and inner fixed at 0.
            if (InRange(fieldname, 541, 543))
            {
                //FRAME
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("thick",
                    new XText((field.ThicknessFrame / 8.0).ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("corner",
                    new XText("0")));
                printdata.Add(new XElement("inner",
                    new XText("0")));
                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Traceability and origin fields are matched by name. They use an unsized text-like
            // layout with igLF 0, igLFline 1 and ref from FontPriority.
            switch (fieldname)
            {
                case YapDigiDPS5600FieldNames.RefferenceNumber:
                case YapDigiDPS5600FieldNames.SlaughterHouse:
                case YapDigiDPS5600FieldNames.SlaughteredInCountry:
                case YapDigiDPS5600FieldNames.CuttingHouse1:
                case YapDigiDPS5600FieldNames.CuttingIn1:
                case YapDigiDPS5600FieldNames.CuttingHouse2:
                case YapDigiDPS5600FieldNames.CuttingIn2:
                case YapDigiDPS5600FieldNames.CuttingHouse3:
                case YapDigiDPS5600FieldNames.CuttingIn3:
                case YapDigiDPS5600FieldNames.CuttingHouse4:
                case YapDigiDPS5600FieldNames.CuttingIn4:
                case YapDigiDPS5600FieldNames.CuttingHouse5:
                case YapDigiDPS5600FieldNames.CuttingIn5:
                case YapDigiDPS5600FieldNames.CuttingHouse6:
                case YapDigiDPS5600FieldNames.CuttingIn6:
                case YapDigiDPS5600FieldNames.CuttingHouse7:
                case YapDigiDPS5600FieldNames.CuttingIn7:
                case YapDigiDPS5600FieldNames.CuttingHouse8:
                case YapDigiDPS5600FieldNames.CuttingIn8:
                case YapDigiDPS5600FieldNames.CuttingHouse9:
                case YapDigiDPS5600FieldNames.CuttingIn9:
                case YapDigiDPS5600FieldNames.CountryOfOrigin:
                case YapDigiDPS5600FieldNames.BornInCountry:
                case YapDigiDPS5600FieldNames.RaisedInCountry1:
                case YapDigiDPS5600FieldNames.RaisedInCountry2:
                case YapDigiDPS5600FieldNames.RaisedInCountry3:
                case YapDigiDPS5600FieldNames.RaisedInCountry4:
                case YapDigiDPS5600FieldNames.RaisedInCountry5:
                case YapDigiDPS5600FieldNames.EECNumber:
                case YapDigiDPS5600FieldNames.LotNumber:
                case YapDigiDPS5600FieldNames.Kind:
                case YapDigiDPS5600FieldNames.Category:
                case YapDigiDPS5600FieldNames.Type:
                case YapDigiDPS5600FieldNames.Race1:
                case YapDigiDPS5600FieldNames.Race2:
                case YapDigiDPS5600FieldNames.Race3:
                case YapDigiDPS5600FieldNames.EarTagNumber1:
                case YapDigiDPS5600FieldNames.EarTagNumber2:
                case YapDigiDPS5600FieldNames.EarTagNumber3:
                case YapDigiDPS5600FieldNames.LotNumber1:
                case YapDigiDPS5600FieldNames.Parts1:
                case YapDigiDPS5600FieldNames.Parts2:
                case YapDigiDPS5600FieldNames.Parts3:
                case YapDigiDPS5600FieldNames.Place1:
                case YapDigiDPS5600FieldNames.Place2:
                case YapDigiDPS5600FieldNames.Place3:
                case YapDigiDPS5600FieldNames.COOLText:
                case YapDigiDPS5600FieldNames.TrackingNumber:
                case YapDigiDPS5600FieldNames.Pretext:
                case YapDigiDPS5600FieldNames.FirstProductionStep_Country:
                case YapDigiDPS5600FieldNames.SecondProductionStep_Country:
                case YapDigiDPS5600FieldNames.ThirdProductionStep_Country:
                case YapDigiDPS5600FieldNames.FourthProductionStep_Country:
                case YapDigiDPS5600FieldNames.LotNumber2:
                case YapDigiDPS5600FieldNames.LotNumber3:
                    //TAG
                    printdata.Add(new XElement("x",
                        new XText(field.X.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("y",
                        new XText(field.Y.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("color",
                        new XText(field.Color.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("w",
                        new XText(field.Width.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("h",
                        new XText(field.Height.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("angle",
                        new XText(((int)this.Angle(field.Angle)).ToString())));
                    printdata.Add(new XElement("charMargin",
                        new XText(field.CharMargin.ToString())));
                    printdata.Add(new XElement("lineMargin",
                        new XText(field.LineMargin.ToString())));

                    printdata.Add(new XElement("igLF",
                        new XText("0")));
                    printdata.Add(new XElement("igLFline",
                        new XText("1")));
                    printdata.Add(new XElement("vAlign",
                        new XText(this.VerticalAlign(field.VerticalAlignment))));
                    printdata.Add(new XElement("hv",
                        new XText("0")));
                    printdata.Add(new XElement("ref",
                        new XText(((int)field.FontPriority).ToString())));
                    printdata.Add(new XElement("var",
                        new XText(var.ToString())));
                    printdata.Add(new XElement("tbl",
                        new XText("0")));

                    linedata.Add(new XElement("align",
                        new XText("1")));

                    linedataex.Add(new XElement("align",
                        new XText("1")));

                    break;
            }

            // NutritionImage writes the same unsized image-style elements as RecycleMark.
            if (fieldname == YapDigiDPS5600FieldNames.NutritionImage)
            {
                //NMLABEL
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle", new XText(((int)this.Angle(field.Angle)).ToString())));

                status = this.GetStatusCategory(field.Status);

                printdata.Add(new XElement("condition",
                    new XText(status.ToString())));
                printdata.Add(new XElement("sell",
                    new XText("0")));
                printdata.Add(new XElement("traceno",
                    new XText("-1")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // UserName and codes 602 through 606 use a text layout whose prefix and suffix
            // settings are constants, not values from the field. These are preno and sufno -1,
            // empty prepop and sufpop, decChg 0 and decSize 16.0.
            if (fieldname == YapDigiDPS5600FieldNames.UserName ||
                InRange(fieldname, 602, 606))
            {
                //TEXT(character string)
                printdata.Add(new XElement("x",
                    new XText(field.X.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("y",
                    new XText(field.Y.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("color",
                    new XText(field.Color.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("w",
                    new XText(field.Width.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("h",
                    new XText(field.Height.ToString(new CultureInfo("en-US")))));
                printdata.Add(new XElement("angle",
                    new XText(((int)this.Angle(field.Angle)).ToString())));
                printdata.Add(new XElement("charMargin",
                    new XText(field.CharMargin.ToString())));
                printdata.Add(new XElement("lineMargin",
                    new XText(field.LineMargin.ToString())));

                printdata.Add(new XElement("vAlign",
                    new XText(this.VerticalAlign(field.VerticalAlignment))));
                printdata.Add(new XElement("preno",
                    new XText("-1")));
                printdata.Add(new XElement("sufno",
                    new XText("-1")));
                printdata.Add(new XElement("sufbycount",
                    new XText("0")));
                printdata.Add(new XElement("comfont",
                    new XText("1")));
                printdata.Add(new XElement("prepop",
                    new XText("")));
                printdata.Add(new XElement("sufpop",
                    new XText("")));
                printdata.Add(new XElement("decChg",
                    new XText("0")));
                printdata.Add(new XElement("decSize",
                    new XText("16.0")));
                printdata.Add(new XElement("hv",
                    new XText("0")));
                printdata.Add(new XElement("var",
                    new XText(var.ToString())));
                printdata.Add(new XElement("tbl",
                    new XText("0")));

                linedata.Add(new XElement("align",
                    new XText("1")));

                linedataex.Add(new XElement("align",
                    new XText("1")));
            }

            // Nutrition item data fields are matched by name and sized on a clone with a null text
            // file, like the number branch, but without a digit count.
            switch (fieldname)
            {
                case YapDigiDPS5600FieldNames.NutritionItem1Data1:
                case YapDigiDPS5600FieldNames.NutritionItem1Data2:
                case YapDigiDPS5600FieldNames.NutritionItem2Data1:
                case YapDigiDPS5600FieldNames.NutritionItem2Data2:
                case YapDigiDPS5600FieldNames.NutritionItem3Data1:
                case YapDigiDPS5600FieldNames.NutritionItem3Data2:
                case YapDigiDPS5600FieldNames.NutritionItem4Data1:
                case YapDigiDPS5600FieldNames.NutritionItem4Data2:
                case YapDigiDPS5600FieldNames.NutritionItem5Data1:
                case YapDigiDPS5600FieldNames.NutritionItem5Data2:
                case YapDigiDPS5600FieldNames.NutritionItem6Data1:
                case YapDigiDPS5600FieldNames.NutritionItem6Data2:
                case YapDigiDPS5600FieldNames.NutritionItem7Data1:
                case YapDigiDPS5600FieldNames.NutritionItem7Data2:
                case YapDigiDPS5600FieldNames.NutritionItem8Data1:
                case YapDigiDPS5600FieldNames.NutritionItem8Data2:
                case YapDigiDPS5600FieldNames.NutritionItem9Data1:
                case YapDigiDPS5600FieldNames.NutritionItem9Data2:
                case YapDigiDPS5600FieldNames.NutritionItem10Data1:
                case YapDigiDPS5600FieldNames.NutritionItem10Data2:
                case YapDigiDPS5600FieldNames.NutritionItem11Data1:
                case YapDigiDPS5600FieldNames.NutritionItem11Data2:
                case YapDigiDPS5600FieldNames.NutritionItem12Data1:
                case YapDigiDPS5600FieldNames.NutritionItem12Data2:
                case YapDigiDPS5600FieldNames.NutritionItem13Data1:
                case YapDigiDPS5600FieldNames.NutritionItem13Data2:
                case YapDigiDPS5600FieldNames.NutritionItem14Data1:
                case YapDigiDPS5600FieldNames.NutritionItem14Data2:
                case YapDigiDPS5600FieldNames.NutritionItem15Data1:
                case YapDigiDPS5600FieldNames.NutritionItem15Data2:
                case YapDigiDPS5600FieldNames.NutritionItem16Data1:
                case YapDigiDPS5600FieldNames.NutritionItem16Data2:
                case YapDigiDPS5600FieldNames.NutritionItem17Data1:
                case YapDigiDPS5600FieldNames.NutritionItem17Data2:
                case YapDigiDPS5600FieldNames.NutritionItem18Data1:
                case YapDigiDPS5600FieldNames.NutritionItem18Data2:
                case YapDigiDPS5600FieldNames.NutritionItem19Data1:
                case YapDigiDPS5600FieldNames.NutritionItem19Data2:
                case YapDigiDPS5600FieldNames.NutritionItem20Data1:
                case YapDigiDPS5600FieldNames.NutritionItem20Data2:
                case YapDigiDPS5600FieldNames.NutritionItem21Data1:
                case YapDigiDPS5600FieldNames.NutritionItem21Data2:
                case YapDigiDPS5600FieldNames.NutritionItem22Data1:
                case YapDigiDPS5600FieldNames.NutritionItem22Data2:
                case YapDigiDPS5600FieldNames.NutritionItem23Data1:
                case YapDigiDPS5600FieldNames.NutritionItem23Data2:
                case YapDigiDPS5600FieldNames.NutritionItem24Data1:
                case YapDigiDPS5600FieldNames.NutritionItem24Data2:
                case YapDigiDPS5600FieldNames.NutritionItem25Data1:
                case YapDigiDPS5600FieldNames.NutritionItem25Data2:
                case YapDigiDPS5600FieldNames.NutritionItem26Data1:
                case YapDigiDPS5600FieldNames.NutritionItem26Data2:
                case YapDigiDPS5600FieldNames.NutritionItem27Data1:
                case YapDigiDPS5600FieldNames.NutritionItem27Data2:
                case YapDigiDPS5600FieldNames.NutritionItem28Data1:
                case YapDigiDPS5600FieldNames.NutritionItem28Data2:
                case YapDigiDPS5600FieldNames.NutritionItem29Data1:
                case YapDigiDPS5600FieldNames.NutritionItem29Data2:
                case YapDigiDPS5600FieldNames.NutritionItem30Data1:
                case YapDigiDPS5600FieldNames.NutritionItem30Data2:
                    field = field.Clone();

                    this.Device.CalculateFieldSize(field, null);

                    printdata.Add(new XElement("x",
                        new XText(field.X.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("y",
                        new XText(field.Y.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("color",
                        new XText(field.Color.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("w",
                        new XText(field.Width.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("h",
                        new XText(field.Height.ToString(new CultureInfo("en-US")))));
                    printdata.Add(new XElement("angle",
                        new XText(((int)this.Angle(field.Angle)).ToString())));
                    printdata.Add(new XElement("charMargin",
                        new XText(field.CharMargin.ToString())));
                    printdata.Add(new XElement("lineMargin",
                        new XText(field.LineMargin.ToString())));

                    printdata.Add(new XElement("vAlign",
                        new XText(this.VerticalAlign(field.VerticalAlignment))));
                    printdata.Add(new XElement("hv",
                        new XText("0")));
                    printdata.Add(new XElement("var",
                        new XText(var.ToString())));
                    printdata.Add(new XElement("tbl",
                        new XText("0")));

                    linedata.Add(new XElement("align",
                        new XText("1")));

                    textex.Add(new XElement("flag",
                        new XText("0")));
                    textex.Add(new XElement("font",
                        new XText("DejaVu Sans Mono")));
                    textex.Add(new XElement("pre",
                        new XText(pre)));

                    linedataex.Add(new XElement("align",
                        new XText("1")));

                    break;
            }

            // The writer uses the device code page, the same one the string overload reads with.
            // It is flushed and not disposed, because disposing a StreamWriter also closes the
            // underlying stream, which the string overload still has to rewind and read.
            StreamWriter sw = new StreamWriter(stream, 
                                               Encoding.GetEncoding(
                                               (int)((YapAbstractDevice)Device).EncodingCharacters));
            
            // XElement.ToString gives indented XML without an XML declaration, and WriteLine adds
            // a line break after it.
            sw.WriteLine(xdocument.ToString());
            // StreamWriter buffers its output. Without this flush the memory stream could still be
            // empty when the string overload rewinds and reads it.
            sw.Flush();

        }

        /// <summary>
        /// Maps horizontal alignment to an align code: Left 1, Right 2, Center 3, Float 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string CharacterAlign(
            YapAlignmentTypes align)
        {            
            switch (align)
            {
                case YapAlignmentTypes.Left:
                    return "1";
                case YapAlignmentTypes.Right:
                    return "2";
                case YapAlignmentTypes.Center:
                    return "3";
                case YapAlignmentTypes.Float:
                    return "4";
            }

            // Any other alignment value falls through to "1", so an unlisted value prints the same
            // as Left.
            return "1";
        }


        /// <summary>
        /// Maps vertical alignment to a vAlign code: NoneVertical 0, Center 1, Bottom 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string VerticalAlign(
            YapVerticalAlignmentTypes vAlign)
        {
            switch (vAlign)
            {
                case YapVerticalAlignmentTypes.NoneVertical:
                    return "0";
                case YapVerticalAlignmentTypes.Center:
                    return "1";
                case YapVerticalAlignmentTypes.Bottom:
                    return "2";
            }

            // Any other value falls back to "0", the same code as NoneVertical.
            return "0";
        }

        /// <summary>
        /// Maps the field's angle onto the DPS5600 angle code.
        /// </summary>
        private YapDigiDPS5600AngleTypes Angle(
            YapAngleTypes angle)
        {
            // Delegates to the base class conversion; callers cast the result to int when writing
            // the angle element.
            return ToDps5600AngleType(angle);
        }

        /// <summary>
        /// Inclusive on both ends: InRange(code, 19, 23) is true for 19, 20, 21, 22 and 23. When
        /// first is greater than last no code passes, so the call returns false.
        /// </summary>
        private static bool InRange(
            YapDigiDPS5600FieldNames fieldname, int first, int last)
        {
            // The cast exposes the enum's underlying integer, which the numeric ranges in
            // ProcessJob are written against. A code inside a span matches even when the enum has
            // no member named for it.
            int code = (int)fieldname;

            return code >= first && code <= last;
        }
    }
}
