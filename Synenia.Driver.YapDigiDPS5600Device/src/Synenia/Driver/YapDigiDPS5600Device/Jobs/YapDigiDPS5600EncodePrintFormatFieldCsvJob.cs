/*
 * Turns one print-format field into a single XML FORMATITEM record and writes it out as text. The
 * stream overload does the work. It casts the file to a print-format field and looks up the
 * DPS5600 field code. It then builds a fixed element skeleton and runs a long series of separate
 * if-blocks keyed on that code, each filling PrintData and LineData with the settings its kind of
 * field needs. Finally it writes the XML through a StreamWriter in the job's character encoding.
 * The string overload runs the stream overload against a MemoryStream and appends the text, minus
 * trailing line breaks, to the caller's string; three private converters supply the align, fHAlign
 * and vAlign texts.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using System.Xml.Linq;
using System.IO;
using System.Globalization;

using Synenia.Driver.YapDigiDevice.SystemFields;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Encodes one print-format field for the DPS5600 as a FORMATITEM XML record through the two
    /// ProcessJob overrides; Device, CharacterEncoding and the helpers GetFieldName, GetStatusType,
    /// GetAngleType and GetNumberFontSize are inherited rather than declared here.
    /// </summary>
    sealed class YapDigiDPS5600EncodePrintFormatFieldCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        /// <summary>
        /// Hands the device to the base job; this class declares no fields of its own, so each
        /// ProcessJob call builds its record from scratch.
        /// </summary>
        public YapDigiDPS5600EncodePrintFormatFieldCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Returns its result through the ref string. It runs the stream overload into a private
        /// MemoryStream, rewinds it and reads the text back with the same CharacterEncoding, so the
        /// caller gets the XML record as a string without handling streams. The text is appended,
        /// not assigned, so the same string can collect several fields in turn; a null dataString
        /// simply receives the text, because C# string concatenation treats null as empty.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            // A new MemoryStream per call keeps records from separate calls apart; it holds
            // exactly what the stream overload writes.
            MemoryStream stream = new MemoryStream();

            // The stream overload writes the record and flushes its writer before returning, so
            // the bytes are already in the MemoryStream here.
            this.ProcessJob(supportedFile, stream);

            // Writing leaves the position at the end of the stream; without rewinding to the
            // start, ReadToEnd would return an empty string.
            stream.Seek(0, SeekOrigin.Begin);

            // Reading with the same CharacterEncoding the writer used keeps non-ASCII text intact;
            // StreamReader also detects a byte-order mark by default, so if that encoding writes
            // one at the start of the stream it is consumed rather than appended.
            StreamReader reader = new StreamReader(stream, this.CharacterEncoding);

            // WriteLine in the stream overload ends the record with a line break, and TrimEnd
            // strips every trailing CR and LF, so "<FORMATITEM ...>...</FORMATITEM>\r\n" is
            // appended without the final "\r\n"; line breaks inside the indented XML stay as they
            // are.
            dataString += reader.ReadToEnd().TrimEnd(new char[] { '\r', '\n' });
            // Close comes after ReadToEnd because reading from a closed MemoryStream throws
            // ObjectDisposedException.
            stream.Close();
        }

        /// <summary>
        /// Builds the FORMATITEM tree for one field and writes it as text to dataStream. The
        /// branches are separate if statements, not else-if, so a code that satisfies several
        /// conditions gets the elements of each matching branch appended in turn; Image1 to
        /// Image10, for example, pass both the logo block and the image context block.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The as cast yields null for any file that is not a YapDigiPrintFormatField, and the
            // next line dereferences the result, so callers must pass a print-format field.
            YapDigiPrintFormatField field = supportedFile as YapDigiPrintFormatField;
            // GetFieldName translates the generic field name into the device's own enum. That
            // value decides which of the blocks below run and, cast to int, becomes the code
            // attribute on FORMATITEM.
            YapDigiDPS5600FieldNames fieldName = GetFieldName(field.Fieldname);

            // The font size text is computed once from CharacterSize and reused as the pre value
            // in both Text elements, so the main and decimal sections carry the same value.
            string readfontSize = GetNumberFontSize(field.CharacterSize);
            // Starts at 0 and is raised to 1 only when both the device and this field are
            // linerless. Each branch that writes a var element writes this value, so a linerless
            // field on a device whose Linerless is false still gets var 0.
            int isVariableFieldVar = 0;

            if (this.Device.Linerless && field.Linerless)
            {
                isVariableFieldVar = 1;
            }

            // The root element carries the numeric field code as its code attribute; every element
            // built below ends up inside this record, which is the only thing written to the
            // stream.
            XElement record = new XElement("FORMATITEM", new XAttribute("code", (int)fieldName));

            //Signature
            int signatureTypeCl = this.GetStatusType(field.Status);

            // The status type is reduced to a flag for formatitemprintcl. Any positive value
            // becomes 1, while 0 and negative values pass through unchanged, so a status type of 3
            // is written as 1 and 0 stays 0. The condition elements further down call
            // GetStatusType again without this clamp.
            if (signatureTypeCl > 0)
            {
                signatureTypeCl = 1;
            }

            // formatitemprintcl is added before FORMATITEMCLDATA, so it is the first child of the
            // record.
            record.Add(new XElement("formatitemprintcl", new XText(signatureTypeCl.ToString())));

            // FORMATITEMCLDATA is attached to the record now, before its children are filled, so
            // everything later added to dataType, data__Line or data__Text appears in the output;
            // its children keep the order PrintData, LineData, Text in which they are added.
            XElement fieldData = new XElement("FORMATITEMCLDATA");
            record.Add(fieldData);

            //Data Type : PrintData, LineData, Text
            XElement dataType = new XElement("PrintData");
            fieldData.Add(dataType);

            // LineData receives only an align element, which each branch sets either from
            // ConvertAlignment or as the constant "1".
            XElement data__Line = new XElement("LineData");
            fieldData.Add(data__Line);

            // Text gets its defaults right away, whatever the field code is: size 16.0, flag 0 and
            // the DejaVu Sans Mono font, with only pre depending on the field's character size.
            XElement data__Text = new XElement("Text");
            fieldData.Add(data__Text);

            data__Text.Add(new XElement("size", new XText("16.0")));
            data__Text.Add(new XElement("flag", new XText("0")));
            data__Text.Add(new XElement("font", new XText("DejaVu Sans Mono")));
            data__Text.Add(new XElement("pre", new XText(readfontSize)));

            // FORMATITEMCLDATAEX mirrors FORMATITEMCLDATA with its own PrintData, LineData and
            // Text children, but it is not added to the record here; that happens only inside the
            // PLU name branch.
            XElement decimalSetting = new XElement("FORMATITEMCLDATAEX");
            XElement dataDecimalType = new XElement("PrintData");
            decimalSetting.Add(dataDecimalType);

            XElement dataDecimalLine = new XElement("LineData");
            decimalSetting.Add(dataDecimalLine);

            XElement dataDecimal__Text = new XElement("Text");
            decimalSetting.Add(dataDecimal__Text);

            // The decimal Text element repeats the same four defaults, including the shared
            // readfontSize; changing a default in one Text block without the other makes the two
            // sections differ.
            dataDecimal__Text.Add(new XElement("size", new XText("16.0")));
            dataDecimal__Text.Add(new XElement("flag", new XText("0")));
            dataDecimal__Text.Add(new XElement("font", new XText("DejaVu Sans Mono")));
            dataDecimal__Text.Add(new XElement("pre", new XText(readfontSize)));

            //PLU Name
            if ((fieldName >= YapDigiDPS5600FieldNames.PLUName1 && fieldName <= YapDigiDPS5600FieldNames.PLUName6) ||
                fieldName == YapDigiDPS5600FieldNames.Producer)
            {
                // Entered for the six PLU name codes and for Producer. The PLUName1 to PLUName6
                // test is a numeric range, so any enum value lying between those two members would
                // also take this branch. Positions and sizes are written from the field as
                // received, without UpadateFieldSize.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                // The en-US culture keeps a period as decimal separator whatever the thread
                // culture is, so an X of 12.5 is written "12.5" even where the local format would
                // give "12,5"; every branch formats coordinates and sizes this way.
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                // The angle is written as the integer value of whatever GetAngleType returns for
                // the field's angle; every branch that writes an angle uses the same cast.
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                // This test uses the source Fieldname, not the DPS5600 code. Within this branch
                // only an ingredient field passes its own IgnoreLinefeed setting to igLF; every
                // other PLU name or producer field gets 0.
                if (field.Fieldname == YapFieldNames.Ingredient)
                {
                    // Convert.ToByte turns the flag into numeric text; for a boolean flag true
                    // becomes "1" and false becomes "0".
                    dataType.Add(new XElement("igLF", new XText(Convert.ToByte(field.IgnoreLinefeed).ToString())));
                }
                else
                {
                    dataType.Add(new XElement("igLF", new XText("0")));
                }
                // These flags are constants for every field in this branch: igLFline and delLline
                // are 1, delL and tagStretch are 0.
                dataType.Add(new XElement("igLFline", new XText("1")));
                dataType.Add(new XElement("delL", new XText("0")));
                dataType.Add(new XElement("delLline", new XText("1")));
                dataType.Add(new XElement("tagStretch", new XText("0")));
                // Elements are emitted in the order they are added, so moving vAlign relative to
                // the fixed flags around it changes the order of children inside PrintData.
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));
                dataType.Add(new XElement("hv", new XText("0")));
                // ref takes the integer value of FontPriority and so follows the field's setting;
                // the quantity unit branch writes the constant 1 instead.
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                // var carries the linerless flag worked out at the top of the method.
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
                // Both LineData blocks get the same align text from ConvertAlignment, so a Center
                // field writes "4" into each. Most other branches fix align at "1" whatever the
                // field's alignment is.
                dataDecimalLine.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));

                //Word wrap
                if (field.Fieldname == YapFieldNames.Ingredient)
                {
                    // Word wrap, separator and separator-at-line-end go into the decimal
                    // PrintData, not the main one. Again only an ingredient field passes its own
                    // settings; other fields get 0, an empty separator and 0.
                    dataDecimalType.Add(new XElement("eolnWw", new XText(Convert.ToByte(field.WordWrap).ToString())));
                }
                else
                {
                    dataDecimalType.Add(new XElement("eolnWw", new XText("0")));
                }
                if (field.Fieldname == YapFieldNames.Ingredient)
                {
                    // CharSeparator is wrapped in an XText, whose constructor rejects null, so an
                    // ingredient field needs a non-null separator; an empty string produces an
                    // empty wwSep element.
                    dataDecimalType.Add(new XElement("wwSep", new XText(field.CharSeparator)));
                }
                else
                {
                    dataDecimalType.Add(new XElement("wwSep", new XText(string.Empty)));
                }
                if (field.Fieldname == YapFieldNames.Ingredient)
                {
                    dataDecimalType.Add(new XElement("eolnSepPri", new XText(Convert.ToByte(field.PrintCharSeparatorAtLineEnd).ToString())));
                }
                else
                {
                    dataDecimalType.Add(new XElement("eolnSepPri", new XText("0")));
                }
                // fc, fcLine, fcPoint and fcHAlign are constants for every field in this branch:
                // 0, 1, 16 and 0.
                dataDecimalType.Add(new XElement("fc", new XText("0")));
                dataDecimalType.Add(new XElement("fcLine", new XText("1")));
                dataDecimalType.Add(new XElement("fcPoint", new XText("16")));
                dataDecimalType.Add(new XElement("fcHAlign", new XText("0")));
                // fHAlign uses a numbering separate from align, so Center gives "3" here but "4"
                // in the align elements; the two converters cannot be swapped.
                dataDecimalType.Add(new XElement("fHAlign", new XText(this.ConvertFhAlignment(field.Alignment))));

                // Attaching decimalSetting here places FORMATITEMCLDATAEX after FORMATITEMCLDATA
                // in the record. This is the only place it is attached, so only PLU name and
                // producer records carry it.
                record.Add(decimalSetting);
            }

            //Group Name
            if (fieldName >= YapDigiDPS5600FieldNames.GroupName1 && fieldName <= YapDigiDPS5600FieldNames.GroupName3)
            {
                // Group names one to three get the common position, size, angle and margin
                // elements without resizing; the range test assumes GroupName1 to GroupName3 form
                // a contiguous run of enum values.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                // Unlike the PLU name branch, igLF is fixed at 0 here whatever the field says, and
                // there are no delL, delLline or tagStretch elements.
                dataType.Add(new XElement("igLF", new XText("0")));
                dataType.Add(new XElement("igLFline", new XText("1")));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                // include, vertical and horizontal are written only here and in the FreeGroup
                // branch, each fixed at 0.
                dataType.Add(new XElement("include", new XText("0")));
                dataType.Add(new XElement("vertical", new XText("0")));
                dataType.Add(new XElement("horizontal", new XText("0")));

                dataType.Add(new XElement("hv", new XText("0")));
                // As in the PLU name branch, ref follows the field's FontPriority rather than a
                // constant.
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
                dataDecimalLine.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
            }

            //NInteger
            if (
                fieldName == YapDigiDPS5600FieldNames.ShopNumber ||
                fieldName == YapDigiDPS5600FieldNames.ProducerNumber ||
                fieldName == YapDigiDPS5600FieldNames.PLUNumber ||
                fieldName == YapDigiDPS5600FieldNames.FreeCode1 ||
                fieldName == YapDigiDPS5600FieldNames.FreeCode2 ||
                fieldName == YapDigiDPS5600FieldNames.FreeCode3 ||
                fieldName == YapDigiDPS5600FieldNames.FreeCode4 ||
                fieldName == YapDigiDPS5600FieldNames.WeekOfTheYear ||
                fieldName == YapDigiDPS5600FieldNames.DayOfTheWeek ||
                fieldName == YapDigiDPS5600FieldNames.ProductionNumber ||
                fieldName == YapDigiDPS5600FieldNames.TraceabilityNumber ||
                fieldName == YapDigiDPS5600FieldNames.MachineNumberForMixedMeatNumber ||
                fieldName == YapDigiDPS5600FieldNames.SequenceNumberForMixedMeat)
            {
                // For these numeric codes, field is rebound to the object returned by Clone, and
                // that object is passed to UpadateFieldSize; every value written below, w and h
                // included, is read from it after the call.
                field = field.Clone();
                // The null second argument is what the numeric, quantity, price, discount, date,
                // time and nutrition branches pass; only personal texts and messages pass the
                // field's TextFile.
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));
                // numdigits falls back to "9" when NumberDigits is 0, so 6 gives "6" and 0 gives
                // "9". The counter branch writes NumberDigits as it is, so a counter with 0 gets
                // "0".
                dataType.Add(new XElement("numdigits", new XText(((field.NumberDigits != 0) ? (field.NumberDigits.ToString()) : ("9")))));
                // zero is fixed at 0 for these codes, whereas the date branch writes 1.
                dataType.Add(new XElement("zero", new XText("0")));

                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                // These numeric codes ignore the field's Alignment: both LineData blocks get align
                // "1".
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            //Quantity
            if (
                fieldName == YapDigiDPS5600FieldNames.Quantity ||
                fieldName == YapDigiDPS5600FieldNames.POPQuantity ||
                fieldName == YapDigiDPS5600FieldNames.QuantityHalfSize ||
                fieldName == YapDigiDPS5600FieldNames.QuantityITFWithCheckDigit
                )
            {
                //RealSize
                field = field.Clone();
                // Quantity codes are resized the same way, so their w and h come from the object
                // after UpadateFieldSize; they write no numdigits or zero element.
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));


                //Align
                data__Line.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
                dataDecimalLine.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
            }

            //Quantity Unit
            if (
                fieldName == YapDigiDPS5600FieldNames.QuantityUnit
                )
            {
                //RealSize
                field = field.Clone();
                // Quantity unit is resized like the quantities but writes no charMargin or
                // lineMargin.
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                // qtyinc appears only here, fixed at 0, and ref is the constant 1 rather than the
                // field's FontPriority.
                dataType.Add(new XElement("qtyinc", new XText("0")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText("1")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));


                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //GTIN
            //QRCode
            //GS1-128 Code39
            if (
                fieldName == YapDigiDPS5600FieldNames.GTIN ||
                fieldName == YapDigiDPS5600FieldNames.Code39Plus ||
                fieldName == YapDigiDPS5600FieldNames.Code128 ||
                fieldName == YapDigiDPS5600FieldNames.GS1_128 ||
                fieldName == YapDigiDPS5600FieldNames.QRCode)
            {
                // GTIN, Code39Plus, Code128, GS1_128 and QRCode share one barcode layout written
                // from the field as received. It has position, colour and angle but no w or h
                // element; the field's Height goes into barheight instead.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                // hreadable is fixed at 0 here and in the AI barcode branch below.
                dataType.Add(new XElement("hreadable", new XText("0")));

                // segment and barsize take the integer values of BarcodeSegments and BarcodeSize,
                // while testbar and barflag are constants written through an int cast that yields
                // "0".
                dataType.Add(new XElement("segment", new XText(((int)field.BarcodeSegments).ToString())));
                dataType.Add(new XElement("testbar", new XText(((int)0).ToString())));
                dataType.Add(new XElement("barflag", new XText(((int)0).ToString())));
                dataType.Add(new XElement("barheight", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("barsize", new XText(((int)field.BarcodeSize).ToString())));

                // condition takes the raw GetStatusType result, not the value clamped for
                // formatitemprintcl, so a status type of 3 writes condition 3 while
                // formatitemprintcl holds 1.
                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                // cell is QrCodeSize minus 3, so a QrCodeSize of 5 writes "2" and 3 writes "0"; a
                // size below 3 gives a negative number, such as "-1" for 2.
                dataType.Add(new XElement("cell", new XText((field.QrCodeSize - 3).ToString())));
                // sell 0 and traceno -1 are constants, the same pair written by each branch that
                // writes a condition element.
                dataType.Add(new XElement("traceno", new XText("-1")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (
                fieldName == YapDigiDPS5600FieldNames.QRCodeWithAi ||
                fieldName == YapDigiDPS5600FieldNames.GS1_128WithAi)
            {
                // QRCodeWithAi and GS1_128WithAi reuse the barcode layout above and add baritemcl
                // and context; here cell and context come before condition, so the element order
                // differs from the plain barcode branch.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("hreadable", new XText("0")));

                dataType.Add(new XElement("segment", new XText(((int)field.BarcodeSegments).ToString())));
                dataType.Add(new XElement("testbar", new XText(((int)0).ToString())));
                dataType.Add(new XElement("barflag", new XText(((int)0).ToString())));
                dataType.Add(new XElement("barheight", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                if (field.QrCodeWithAi)
                {
                    // baritemcl is 1 when the field's QrCodeWithAi flag is set and 2 otherwise;
                    // the flag is read from the field, not from which of the two codes matched.
                    dataType.Add(new XElement("baritemcl", new XText(((int)1).ToString())));
                }
                else
                {
                    dataType.Add(new XElement("baritemcl", new XText(((int)2).ToString())));
                }
                dataType.Add(new XElement("barsize", new XText(((int)field.BarcodeSize).ToString())));
                // cell uses the same formula as the plain barcode branch, QrCodeSize minus 3.
                dataType.Add(new XElement("cell", new XText((field.QrCodeSize - 3).ToString())));
                // context carries QrCodeNumber as text; the image context block further down
                // writes its image number into an element of the same name.
                dataType.Add(new XElement("context", new XText((field.QrCodeNumber).ToString(new CultureInfo("en-US")))));

                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));
                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Prices
            if (fieldName == YapDigiDPS5600FieldNames.UnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.Price ||
                fieldName == YapDigiDPS5600FieldNames.POPUnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.POPTotalPrice ||
                fieldName == YapDigiDPS5600FieldNames.UnitPriceIncludingTax ||
                fieldName == YapDigiDPS5600FieldNames.PriceIncludingTax)
            {
                // Price codes are resized through Clone and UpadateFieldSize before their
                // position, size and margins are written, and get fixed hv, tbl and align values
                // with no number-format elements.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (fieldName == YapDigiDPS5600FieldNames.RecycleMark)
            {

                // The recycle mark writes position, size, angle and condition from the field as
                // received, with no margins, vAlign, hv or tbl.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));

                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Prices before discount
            if (fieldName == YapDigiDPS5600FieldNames.UnitPriceBeforeDiscount ||
                fieldName == YapDigiDPS5600FieldNames.PriceBeforeDiscount)
            {
                // Prices before discount are resized like the other prices and add strikethrough,
                // fixed at 0; MainPriceBeforeDiscount_TaxExcluded further down writes the same
                // set.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("strikethrough", new XText("0")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Prices after discount
            if (fieldName == YapDigiDPS5600FieldNames.UnitPriceAfterDiscount ||
                fieldName == YapDigiDPS5600FieldNames.PriceAfterDiscount)
            {
                // Prices after discount use the same resized layout as the plain price codes, with
                // no strikethrough or minus element.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (fieldName == YapDigiDPS5600FieldNames.DiscountAmount)
            {
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                // minus is fixed at 1 for the discount amount; AdvantageUnitPrice is the only
                // other code that writes it.
                dataType.Add(new XElement("minus", new XText("1")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Scale, Price
            if (
                fieldName == YapDigiDPS5600FieldNames.Tare ||
                fieldName == YapDigiDPS5600FieldNames.Weight ||

                fieldName == YapDigiDPS5600FieldNames.FixedWeight ||
                fieldName == YapDigiDPS5600FieldNames.NetWeightPercentage ||
                fieldName == YapDigiDPS5600FieldNames.NetWeight ||
                fieldName == YapDigiDPS5600FieldNames.AverageWeight ||
                fieldName == YapDigiDPS5600FieldNames.SubTotalOrGrandTotalWeight ||
                fieldName == YapDigiDPS5600FieldNames.SubTotalOrGrandTotalGrossWeight ||

                fieldName == YapDigiDPS5600FieldNames.POPPrice ||
                fieldName == YapDigiDPS5600FieldNames.SecondaryPrice ||
                fieldName == YapDigiDPS5600FieldNames.SecondaryUnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.AveragePrice ||
                fieldName == YapDigiDPS5600FieldNames.FixedUnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.BulkPrice ||

                fieldName == YapDigiDPS5600FieldNames.MainPrice_TaxExcluded ||
                fieldName == YapDigiDPS5600FieldNames.TaxAmount ||
                fieldName == YapDigiDPS5600FieldNames.POPMainPrice_TaxExcluded ||

                fieldName == YapDigiDPS5600FieldNames.SubTotalOrGrandTotalPrice ||
                fieldName == YapDigiDPS5600FieldNames.PriceAfterCalculation ||
                fieldName == YapDigiDPS5600FieldNames.UnitPriceAfterCalculation ||
                fieldName == YapDigiDPS5600FieldNames.POPPriceAfterCalculation ||
                fieldName == YapDigiDPS5600FieldNames.MainPriceAfterDiscount_TaxExcluded)
            {
                // This group of weights, secondary prices, tax amounts and calculated prices
                // shares one resized layout; adding a code to this condition gives it exactly
                // these elements.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);

                //Common
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Main Price Before Discount
            if (fieldName == YapDigiDPS5600FieldNames.MainPriceBeforeDiscount_TaxExcluded)
            {
                // Written the same way as the before-discount prices, strikethrough included, but
                // under its own condition for this single code.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("strikethrough", new XText("0")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (fieldName == YapDigiDPS5600FieldNames.AdvantageUnitPrice)
            {
                // AdvantageUnitPrice matches the discount amount layout, minus 1 included, after
                // the same resizing.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("minus", new XText("1")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (fieldName == YapDigiDPS5600FieldNames.PackedDate ||
                 fieldName == YapDigiDPS5600FieldNames.POPPackedDate ||
                 fieldName == YapDigiDPS5600FieldNames.SellByDate ||
                 fieldName == YapDigiDPS5600FieldNames.POPSellByDate ||
                 fieldName == YapDigiDPS5600FieldNames.TasteByDate ||
                 fieldName == YapDigiDPS5600FieldNames.POPTasteByDate ||
                 fieldName == YapDigiDPS5600FieldNames.UseByDate ||
                 fieldName == YapDigiDPS5600FieldNames.POPUseByDate ||
                 fieldName == YapDigiDPS5600FieldNames.InternalDate ||
                 fieldName == YapDigiDPS5600FieldNames.RefferenceDate)
            {
                // Date codes, POP variants and RefferenceDate included, are resized and then get
                // fixed date-format elements; apart from position, size, margins and vertical
                // alignment, nothing here follows the field's settings.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                // zero is 1 for dates, unlike the numeric, time, free-number and counter branches,
                // where it is 0; separate, sepChg, sepSize, date and yeardigits are constants.
                dataType.Add(new XElement("zero", new XText("1")));
                dataType.Add(new XElement("separate", new XText("0")));
                dataType.Add(new XElement("sepChg", new XText("0")));
                dataType.Add(new XElement("sepSize", new XText("16.0")));
                dataType.Add(new XElement("date", new XText("4")));

                dataType.Add(new XElement("yeardigits", new XText("1")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            if (fieldName == YapDigiDPS5600FieldNames.PackedTime ||
                fieldName == YapDigiDPS5600FieldNames.POPPackedTime ||
                fieldName == YapDigiDPS5600FieldNames.SellByTime ||
                fieldName == YapDigiDPS5600FieldNames.POPSellByTime ||
                fieldName == YapDigiDPS5600FieldNames.TasteByTime ||
                fieldName == YapDigiDPS5600FieldNames.POPTasteByTime ||
                fieldName == YapDigiDPS5600FieldNames.UseByTime ||
                fieldName == YapDigiDPS5600FieldNames.POPUseByTime ||
                fieldName == YapDigiDPS5600FieldNames.InternalTime)
            {
                // Time codes are resized like dates but get a different fixed set: zero 0, no
                // separate element, hour 0, minute 1 and hmk 0.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("zero", new XText("0")));
                dataType.Add(new XElement("sepChg", new XText("0")));
                dataType.Add(new XElement("sepSize", new XText("16.0")));

                dataType.Add(new XElement("hour", new XText("0")));

                dataType.Add(new XElement("minute", new XText("1")));
                dataType.Add(new XElement("hmk", new XText("0")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            if (fieldName == YapDigiDPS5600FieldNames.FreeGroup)
            {
                // FreeGroup is written without resizing; numdigits is fixed at 9 whatever
                // NumberDigits holds, and it shares include, vertical and horizontal with the
                // group name branch.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("numdigits", new XText("9")));
                dataType.Add(new XElement("zero", new XText("0")));

                dataType.Add(new XElement("include", new XText("0")));
                dataType.Add(new XElement("vertical", new XText("0")));
                dataType.Add(new XElement("horizontal", new XText("0")));

                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            //Free numbers
            if (fieldName >= YapDigiDPS5600FieldNames.FreeNumber1 && fieldName <= YapDigiDPS5600FieldNames.FreeNumber5)
            {
                // Free numbers one to five also fix numdigits at 9 and zero at 0 and write no hv
                // element; the range test relies on FreeNumber1 to FreeNumber5 forming a
                // contiguous run of enum values.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("numdigits", new XText("9")));
                dataType.Add(new XElement("zero", new XText("0")));

                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            if (fieldName == YapDigiDPS5600FieldNames.Calorie)
            {
                // Calorie gets the plain text layout with hv, var and tbl, and no resizing or font
                // priority.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));


                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            if (fieldName == YapDigiDPS5600FieldNames.ProductionCode)
            {
                // ProductionCode is laid out like a traceability text: igLF 0 and igLFline 1 as
                // constants, and ref from FontPriority.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("igLF", new XText("0")));
                dataType.Add(new XElement("igLFline", new XText("1")));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            //Extra texts
            if ((fieldName >= YapDigiDPS5600FieldNames.ExtraText1 && fieldName <= YapDigiDPS5600FieldNames.ExtraText4) ||
                fieldName == YapDigiDPS5600FieldNames.ExtraText5 ||
                fieldName == YapDigiDPS5600FieldNames.ExtraText6 ||
                fieldName == YapDigiDPS5600FieldNames.GTIN)
            {
                // ExtraText1 to ExtraText4 are matched as a range, while ExtraText5 and ExtraText6
                // are compared one by one, so those two match wherever they sit in the enum.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Text fields
            if ((fieldName >= YapDigiDPS5600FieldNames.TextField1 && fieldName <= YapDigiDPS5600FieldNames.TextField20) ||
                (fieldName >= YapDigiDPS5600FieldNames.TextField21 && fieldName <= YapDigiDPS5600FieldNames.TextField40))
            {
                // TextField1 to TextField20 and TextField21 to TextField40 are tested as two
                // ranges, so enum values between TextField20 and TextField21 are excluded. These
                // fields mix text elements with barcode-style ones: barheight copies Height and
                // condition takes the raw status type.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("barheight", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                // method, ecc, cell and QRigLF are fixed at 0 for text fields; cell here does not
                // use QrCodeSize.
                dataType.Add(new XElement("method", new XText("0")));
                dataType.Add(new XElement("ecc", new XText("0")));
                dataType.Add(new XElement("cell", new XText("0")));
                dataType.Add(new XElement("QRigLF", new XText("0")));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
                dataDecimalLine.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));

                //For align(buttom)
                dataDecimalType.Add(new XElement("fHAlign", new XText(this.ConvertFhAlignment(field.Alignment))));
            }

            //Personal texts
            if ((fieldName >= YapDigiDPS5600FieldNames.PersonalText1 && fieldName <= YapDigiDPS5600FieldNames.PersonalText20) ||
                (fieldName >= YapDigiDPS5600FieldNames.PersonalText21 && fieldName <= YapDigiDPS5600FieldNames.PersonalText40))
            {
                // Personal texts pass the field's TextFile as the second argument to
                // UpadateFieldSize, where the fixed-size branches pass null; the sizes written
                // below come from the object after that call.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, field.TextFile);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                // Apart from the resizing and the textno element, personal texts write the same
                // elements as the text fields above.
                dataType.Add(new XElement("barheight", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                dataType.Add(new XElement("method", new XText("0")));
                dataType.Add(new XElement("ecc", new XText("0")));
                dataType.Add(new XElement("cell", new XText("0")));
                dataType.Add(new XElement("QRigLF", new XText("0")));

                //for personal fields
                dataType.Add(new XElement("textno", new XText(field.TextNumber.ToString())));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));
                dataDecimalLine.Add(new XElement("align", new XText(this.ConvertAlignment(field.Alignment))));

                //For align(buttom)
                dataDecimalType.Add(new XElement("fHAlign", new XText(this.ConvertFhAlignment(field.Alignment))));
            }

            //Logos, Images
            if ((fieldName >= YapDigiDPS5600FieldNames.Logo1 && fieldName <= YapDigiDPS5600FieldNames.Logo20) ||
                (fieldName >= YapDigiDPS5600FieldNames.Image1 && fieldName <= YapDigiDPS5600FieldNames.Image10))
            {
                // Logos and images share a layout with position, size, angle and condition but no
                // margins, vAlign, hv or tbl; Image1 to Image10 may also gain a context element
                // from the next block.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));

                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            // Runs after the logo block, so for an image whose ImageNumber is above 0 the context
            // element follows var in PrintData; ImageNumber 3 writes context "3", and 0 or below
            // writes no context at all.
            if (fieldName >= YapDigiDPS5600FieldNames.Image1 && fieldName <= YapDigiDPS5600FieldNames.Image10 &&
                field.ImageNumber > 0)
            {
                dataType.Add(new XElement("context", new XText(field.ImageNumber.ToString(new CultureInfo("en-US")))));
            }

            //Marks
            if (fieldName >= YapDigiDPS5600FieldNames.Mark1 && fieldName <= YapDigiDPS5600FieldNames.Mark5)
            {
                // Marks one to five write the logo layout plus fsd and nonfsd, both fixed at -1.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));

                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                dataType.Add(new XElement("fsd", new XText("-1")));
                dataType.Add(new XElement("nonfsd", new XText("-1")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Messages
            if ((fieldName >= YapDigiDPS5600FieldNames.Message1 && fieldName <= YapDigiDPS5600FieldNames.Message20) ||
                (fieldName >= YapDigiDPS5600FieldNames.ExtendedText1 && fieldName <= YapDigiDPS5600FieldNames.ExtendedText5) ||
                fieldName == YapDigiDPS5600FieldNames.ExtendedText6 ||
                fieldName == YapDigiDPS5600FieldNames.ExtendedText7)
            {
                // Messages and extended texts are resized with the field's TextFile like personal
                // texts, then written with the traceability text layout: igLF and igLFline as
                // constants and ref from FontPriority.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, field.TextFile);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("igLF", new XText("0")));
                dataType.Add(new XElement("igLFline", new XText("1")));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Rectangle frames
            if (fieldName >= YapDigiDPS5600FieldNames.RectangleFrame && fieldName <= YapDigiDPS5600FieldNames.FilledRectangleFrame)
            {
                // thick is ThicknessFrame divided by 8.0, written with en-US formatting, so 12
                // gives "1.5" and 8 gives "1". Frames write no angle, var or tbl, and the range
                // runs from RectangleFrame to FilledRectangleFrame in enum order.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("thick", new XText((field.ThicknessFrame / 8.0).ToString(new CultureInfo("en-US")))));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Rounded frames
            if (fieldName >= YapDigiDPS5600FieldNames.RoundedRectangleFrame && fieldName <= YapDigiDPS5600FieldNames.SquareFrame)
            {
                // Rounded frames use the same thick formula and add corner and inner, both 0; the
                // range spans RoundedRectangleFrame to SquareFrame.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("thick", new XText((field.ThicknessFrame / 8.0).ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("corner", new XText("0")));
                dataType.Add(new XElement("inner", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }


            //Traceability
            if (fieldName == YapDigiDPS5600FieldNames.Pretext ||
                fieldName == YapDigiDPS5600FieldNames.RefferenceNumber ||
                fieldName == YapDigiDPS5600FieldNames.SlaughterHouse ||
                fieldName == YapDigiDPS5600FieldNames.TrackingNumber ||
                fieldName == YapDigiDPS5600FieldNames.SlaughteredInCountry ||

                fieldName == YapDigiDPS5600FieldNames.RaisedInCountry1 ||
                fieldName == YapDigiDPS5600FieldNames.RaisedInCountry2 ||
                fieldName == YapDigiDPS5600FieldNames.RaisedInCountry3 ||
                fieldName == YapDigiDPS5600FieldNames.RaisedInCountry4 ||
                fieldName == YapDigiDPS5600FieldNames.RaisedInCountry5 ||

                fieldName == YapDigiDPS5600FieldNames.BornInCountry ||


                fieldName == YapDigiDPS5600FieldNames.CuttingHouse1 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn1 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse2 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn2 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse3 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn3 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse4 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn4 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse5 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn5 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse6 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn6 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse7 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn7 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse8 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn8 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingHouse9 ||
                fieldName == YapDigiDPS5600FieldNames.CuttingIn9 ||

                fieldName == YapDigiDPS5600FieldNames.FirstProductionStep_Country ||
                fieldName == YapDigiDPS5600FieldNames.SecondProductionStep_Country ||
                fieldName == YapDigiDPS5600FieldNames.ThirdProductionStep_Country ||
                fieldName == YapDigiDPS5600FieldNames.FourthProductionStep_Country ||

                fieldName == YapDigiDPS5600FieldNames.CountryOfOrigin ||

                fieldName == YapDigiDPS5600FieldNames.COOLText ||

                fieldName == YapDigiDPS5600FieldNames.EECNumber ||

                fieldName == YapDigiDPS5600FieldNames.LotNumber ||
                fieldName == YapDigiDPS5600FieldNames.Kind ||
                fieldName == YapDigiDPS5600FieldNames.Category ||
                fieldName == YapDigiDPS5600FieldNames.Type ||
                fieldName == YapDigiDPS5600FieldNames.Race1 ||
                fieldName == YapDigiDPS5600FieldNames.Race2 ||
                fieldName == YapDigiDPS5600FieldNames.Race3 ||
                fieldName == YapDigiDPS5600FieldNames.EarTagNumber1 ||
                fieldName == YapDigiDPS5600FieldNames.EarTagNumber2 ||
                fieldName == YapDigiDPS5600FieldNames.EarTagNumber3 ||
                fieldName == YapDigiDPS5600FieldNames.LotNumber1 ||
                fieldName == YapDigiDPS5600FieldNames.LotNumber2 ||
                fieldName == YapDigiDPS5600FieldNames.LotNumber3 ||
                fieldName == YapDigiDPS5600FieldNames.Parts1 ||
                fieldName == YapDigiDPS5600FieldNames.Parts2 ||
                fieldName == YapDigiDPS5600FieldNames.Parts3 ||
                fieldName == YapDigiDPS5600FieldNames.Place1 ||
                fieldName == YapDigiDPS5600FieldNames.Place2 ||
                fieldName == YapDigiDPS5600FieldNames.Place3)
            {
                // Each traceability code in this condition gets one shared text layout without
                // resizing. Adding a code here is enough to give it these elements; a code left
                // out of every condition produces a record whose PrintData and LineData stay
                // empty.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("igLF", new XText("0")));
                dataType.Add(new XElement("igLFline", new XText("1")));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));



                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("ref", new XText(((int)field.FontPriority).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            if (fieldName == YapDigiDPS5600FieldNames.NutritionImage)
            {
                // NutritionImage is written like a logo, with condition, sell and traceno but no
                // margins.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("condition", new XText(this.GetStatusType(field.Status).ToString())));

                dataType.Add(new XElement("sell", new XText("0")));
                dataType.Add(new XElement("traceno", new XText("-1")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));

            }

            //Large Size
            if (fieldName == YapDigiDPS5600FieldNames.UserName ||
                (fieldName >= YapDigiDPS5600FieldNames.PretextOnce && fieldName <= YapDigiDPS5600FieldNames.PretextExtg))
            {
                // UserName and the PretextOnce to PretextExtg range get fixed prefix and suffix
                // settings; prepop and sufpop are empty elements, and decSize is the text 16.0.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("preno", new XText("-1"))); //prefix no
                dataType.Add(new XElement("sufno", new XText("-1"))); //suffix no
                dataType.Add(new XElement("sufbycount", new XText("0")));
                // comfont is 1 here but 0 in the price and total container branch at the end.
                dataType.Add(new XElement("comfont", new XText("1")));
                dataType.Add(new XElement("prepop", new XText("")));
                dataType.Add(new XElement("sufpop", new XText("")));
                dataType.Add(new XElement("decChg", new XText("0")));
                dataType.Add(new XElement("decSize", new XText("16.0")));
                dataType.Add(new XElement("hv", new XText("0")));

                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Nutrition
            if (fieldName == YapDigiDPS5600FieldNames.NutritionItem1Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem1Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem2Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem2Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem3Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem3Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem4Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem4Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem5Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem5Data2 ||

                fieldName == YapDigiDPS5600FieldNames.NutritionItem6Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem6Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem7Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem7Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem8Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem8Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem9Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem9Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem10Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem10Data2 ||

                fieldName == YapDigiDPS5600FieldNames.NutritionItem11Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem11Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem12Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem12Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem13Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem13Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem14Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem14Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem15Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem15Data2 ||

                fieldName == YapDigiDPS5600FieldNames.NutritionItem16Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem16Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem17Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem17Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem18Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem18Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem19Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem19Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem20Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem20Data2 ||

                fieldName == YapDigiDPS5600FieldNames.NutritionItem21Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem21Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem22Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem22Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem23Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem23Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem24Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem24Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem25Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem25Data2 ||

                fieldName == YapDigiDPS5600FieldNames.NutritionItem26Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem26Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem27Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem27Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem28Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem28Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem29Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem29Data2 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem30Data1 ||
                fieldName == YapDigiDPS5600FieldNames.NutritionItem30Data2)
            {
                // Nutrition item values are resized through Clone and UpadateFieldSize with no
                // text file, then get the common text layout.
                field = field.Clone();
                this.Device.UpadateFieldSize(field, null);

                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));

                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));

                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));

                dataDecimal__Text.Add(new XElement("flag", new XText("0")));
                dataDecimal__Text.Add(new XElement("font", new XText("DejaVu Sans Mono")));
                dataDecimal__Text.Add(new XElement("pre", new XText(readfontSize)));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Counters
            if ((fieldName >= YapDigiDPS5600FieldNames.Counter1 && fieldName <= YapDigiDPS5600FieldNames.Counter5) ||
                (fieldName >= YapDigiDPS5600FieldNames.Counter6 && fieldName <= YapDigiDPS5600FieldNames.Counter8) ||
                fieldName == YapDigiDPS5600FieldNames.ContainerNumber)
            {
                // Counters and ContainerNumber write the same kinds of elements as other numeric
                // fields but in a different order, starting with w; numdigits is NumberDigits as
                // it is, without the fall-back to 9.
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("tbl", new XText("0")));
                dataType.Add(new XElement("zero", new XText("0")));
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("numdigits", new XText(field.NumberDigits.ToString())));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            //Prices, Total Container
            if (fieldName == YapDigiDPS5600FieldNames.UnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.Price ||
                fieldName == YapDigiDPS5600FieldNames.POPUnitPrice ||
                fieldName == YapDigiDPS5600FieldNames.POPTotalPrice ||
                fieldName == YapDigiDPS5600FieldNames.TotalContainer)
            {
                //DPS5600 can't support decFontSize Setting(default -1) Looks like firmware Bug
                dataType.Add(new XElement("w", new XText(field.Width.ToString(new CultureInfo("en-US")))));
                // No branch resizes TotalContainer, so its w and h are the values the field
                // arrived with; decChg 0, decSize 16.0 and fixed prefix and suffix numbers follow.
                dataType.Add(new XElement("x", new XText(field.X.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("y", new XText(field.Y.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("h", new XText(field.Height.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("vAlign", new XText(this.ConvertVerticalAlignment(field.VerticalAlignment))));
                dataType.Add(new XElement("lineMargin", new XText(field.LineMargin.ToString())));
                dataType.Add(new XElement("decChg", new XText("0")));
                dataType.Add(new XElement("tbl", new XText("0")));
                dataType.Add(new XElement("decSize", new XText("16.0")));
                dataType.Add(new XElement("comfont", new XText("0"))); // 0-Default font(same the font of print data). 1-Specific font
                dataType.Add(new XElement("color", new XText(field.Color.ToString(new CultureInfo("en-US")))));
                dataType.Add(new XElement("charMargin", new XText(field.CharMargin.ToString())));
                dataType.Add(new XElement("hv", new XText("0")));
                dataType.Add(new XElement("angle", new XText(((int)this.GetAngleType(field.Angle)).ToString())));
                dataType.Add(new XElement("preno", new XText("-1"))); //prefix no
                dataType.Add(new XElement("var", new XText(isVariableFieldVar.ToString())));
                dataType.Add(new XElement("sufno", new XText("-1"))); //suffix no

                //Align
                data__Line.Add(new XElement("align", new XText("1")));
                dataDecimalLine.Add(new XElement("align", new XText("1")));
            }

            // The writer wraps the caller's stream in the job's CharacterEncoding and is left
            // undisposed, since disposing a StreamWriter also closes the stream beneath it, and
            // the string overload still reads that stream after this returns.
            StreamWriter writeStream = new StreamWriter(dataStream, this.CharacterEncoding);
            // XElement.ToString produces indented XML, so the record spans several lines;
            // WriteLine adds one more line break at the end, which the string overload trims off.
            writeStream.WriteLine(record.ToString());
            // Flush pushes the buffered text into dataStream; without it, the MemoryStream in the
            // string overload could still be empty when it is rewound and read.
            writeStream.Flush();

        }

        /// <summary>
        /// Maps the field's horizontal alignment to the align text written into LineData: Left "1",
        /// Right "2", Justify "3", Center "4". Any other value gives "1", so an unknown alignment
        /// is written like Left.
        /// </summary>
        private string ConvertAlignment(YapAlignmentTypes alignment)
        {
            switch (alignment)
            {
                //Left
                case YapAlignmentTypes.Left:
                    return "1";
                //Right
                case YapAlignmentTypes.Right:
                    return "2";
                //Center
                case YapAlignmentTypes.Center:
                    return "4";
                //Justify
                case YapAlignmentTypes.Justify:
                    return "3";
                //Default
                default:
                    return "1";
            }

        }

        /// <summary>
        /// Gives the fHAlign text for the same alignments with a different numbering: Left "0",
        /// Right "1", Justify "2", Center "3", anything else "0". Right, for example, is "2" from
        /// ConvertAlignment but "1" here.
        /// </summary>
        private string ConvertFhAlignment(YapAlignmentTypes alignment)
        {
            switch (alignment)
            {
                //Left
                case YapAlignmentTypes.Left:
                    return "0";
                //Right
                case YapAlignmentTypes.Right:
                    return "1";
                //Center
                case YapAlignmentTypes.Center:
                    return "3";
                //Justify
                case YapAlignmentTypes.Justify:
                    return "2";
                //Default
                default:
                    return "0";
            }

        }

        /// <summary>
        /// Maps vertical alignment to the vAlign text: Top "0", Middle "1", Bottom "2". Any other
        /// value gives "0", the same as Top.
        /// </summary>
        private string ConvertVerticalAlignment(YapVerticalAlignmentTypes verticalAlignment)
        {
            switch (verticalAlignment)
            {
                //Top
                case YapVerticalAlignmentTypes.Top:
                    return "0";
                //Middle
                case YapVerticalAlignmentTypes.Middle:
                    return "1";
                //Bottom
                case YapVerticalAlignmentTypes.Bottom:
                    return "2";
                //Default
                default:
                    return "0";
            }
        }

    }
}
