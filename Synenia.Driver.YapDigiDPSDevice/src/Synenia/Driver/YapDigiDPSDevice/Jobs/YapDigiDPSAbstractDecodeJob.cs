/*
 * Turns DPS label-format data into YapDigiPrintFormatField values and supplies the DPS-to-Yap enum
 * translations that derived decode jobs use. Byte and stream input is decoded to text with the
 * device's code page and handed to the string overload, which throws here unless a subclass
 * overrides it. For binary layout records, BytesToPrintFormatField picks a reader from the field's
 * Fieldname. The reader fills size, status, angle and kind-specific values from fixed offsets, and
 * only after that are X and Y computed from the record's first eight bytes and the values just
 * read. The Device given to the constructor supplies both the code page and the dot scales that
 * every conversion divides by.
 */
#region Using Directives

using System.IO;
using System.Text;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

#endregion


namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Abstract base for DPS decode jobs. It holds no state of its own beyond what the base class
    /// keeps. Each reader below works only on the record array and the field object the caller
    /// passes in, so two records can be decoded one after another with the same instance.
    /// </summary>
    public abstract class YapDigiDPSAbstractDecodeJob : YapDigiAbstractDecodeJob
    {
        #region Constructors
        /// <summary>
        /// Hands the device to the base class. Device is read later for the code page number in
        /// both ProcessJob overloads and for DotsHorizontal and DotsVertical in every field reader
        /// and in the position step.
        /// </summary>
        public YapDigiDPSAbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Decodes the whole array at once with the code page number held in
            // Device.EncodingCharacters, then calls the virtual string overload. If no subclass
            // overrides that overload, this call ends in NotSupportedException.
            // Encoding.GetEncoding throws for a code page number the runtime does not provide,
            // before any parsing starts.
            return ProcessJob(Encoding.GetEncoding((int)Device.EncodingCharacters).GetString(bytes));
        }
        public override YapDigiAbstractFile ProcessJob(Stream dataStream)
        {
            // A StreamReader built with an explicit encoding still looks for a byte order mark by
            // default, so a stream that begins with one is read in that encoding rather than in
            // the device code page.
            var streamReader = new StreamReader(dataStream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            // ReadToEnd reads from the stream's current position, so bytes a caller already
            // consumed are not seen. The reader is not disposed here, so the underlying stream
            // stays open and its closing is left to the caller.
            return ProcessJob(streamReader.ReadToEnd());
        }
        /// <summary>
        /// Binary decoders (images, label formats) read bytes or streams only; the CSV decoders
        /// override this.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            // Any call that reaches this line fails, including calls routed through the byte and
            // stream overloads above, unless a derived class supplies its own string handling.
            throw new System.NotSupportedException();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Big-endian int of four bytes given one by one, as the field readers pass them.
        /// </summary>
        protected int HexBigEndianToInt(byte b0, byte b1, byte b2, byte b3)
        {
            // The array keeps the argument order, b0 first, and goes to the array overload in the
            // base class. Callers write bytes[index++] four times in one call. C# evaluates
            // arguments left to right, so that passes four consecutive bytes in file order and
            // leaves index four further on.
            return HexBigEndianToInt(new byte[] { b0, b1, b2, b3 });
        }
        /// <summary>
        /// Fills one field from one layout record. Bytes 0–3 hold X and bytes 4–7 hold Y, both as
        /// dot counts, and the readers take offsets 8 onward. The field is passed by ref, so each
        /// assignment reaches the caller's variable whether the type is a class or a struct. height
        /// and gap enter only the Y formulas in the second switch. The record must be long enough
        /// for the offsets each reader uses, up to byte 51.
        /// </summary>
        protected virtual void BytesToPrintFormatField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            // Fieldname must already be set, because it alone selects the reader. The reader in
            // turn sets Angle, and the position switch below depends on it. Names with no case
            // here, such as Logo, Advertisement or Barcode9, run no reader. For those, the
            // position step uses whatever Angle, Width and Height the field already carries.
            switch (printFormatField.Fieldname)
            {
                // Text boxes use ReadBoxField, which reads width, height, a status byte and the
                // angle. This covers commodity name, ingredients, special message, place, shop
                // name and the PLU texts.
                case YapFieldNames.CommodityName:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Ingredients:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.SpecialMessage:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Place:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                // Image slots 1 to 10 share one layout: the box header plus an image number read
                // from offset 40.
                case YapFieldNames.Image1:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image2:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image3:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image4:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image5:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image6:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image7:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image8:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image9:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Image10:
                    ReadImageField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.ShopName:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                // Numeric, date and time fields use ReadNumericField. It reads a font code, an
                // angle and a digit count, but no width or height.
                case YapFieldNames.PLUNumber:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Price:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PriceFor:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.DiscountValue:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Weight:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Tare:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Quantity:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.QuantitySymbol:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PackDate:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.SellByDate:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.UsedByDate:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.ProductionDate:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PackTime:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.SellByTime:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                // Barcode2 is the only barcode name with a reader here. It uses the simple box
                // layout, which has no status byte, so Status keeps its earlier value.
                case YapFieldNames.Barcode2:
                    ReadSimpleBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText1:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText2:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText3:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText4:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText5:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText6:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText7:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText8:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText9:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText10:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText11:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText12:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText13:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText14:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText15:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText16:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText17:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText18:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText19:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText20:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                // There is no case for PLUText21 to PLUText32. GetFieldName below maps DPS
                // Text1–Text20 onto PLUText1–PLUText20 and the DPS PLU texts onto
                // PLUText33–PLUText48, so those are the only PLU text names it produces.
                case YapFieldNames.PLUText33:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText34:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText35:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText36:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText37:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText38:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText39:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText40:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText41:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText42:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText43:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText44:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText45:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText46:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText47:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.PLUText48:
                    ReadBoxField(bytes, ref printFormatField, height, gap);
                    break;
                // Frames read a line thickness from the slot at 16–19 where a box has its status
                // byte.
                case YapFieldNames.Frame1:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame2:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame3:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame4:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame5:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame6:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame7:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame8:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame9:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Frame10:
                    ReadFrameField(bytes, ref printFormatField, height, gap);
                    break;
                // QuantityPrice and the names from Reference through Fatten also use the numeric
                // layout, so their Width and Height come from before this call.
                case YapFieldNames.QuantityPrice:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Reference:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Slaughter:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Cut:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.ProductionCode:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Origin:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Born:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
                case YapFieldNames.Fatten:
                    ReadNumericField(bytes, ref printFormatField, height, gap);
                    break;
            }

            // Runs after the reader so that Angle, Width and Height are the values just decoded.
            // Both X and Y are divided by Device.DotsVertical. Y is measured back from height +
            // gap + 10.0. Example for the default case: height 40, gap 2, field Height 5, raw Y 80
            // dots and DotsVertical 8 give 40 + 2 + 10 − 5 − 10 = 37.
            switch (printFormatField.Angle)
            {
                // At 90 degrees, X grows by the field's Height. For example, a raw X of 160 dots
                // with DotsVertical 8 and Height 5 gives 20 + 5 = 25. Y uses the same formula as
                // the upright case.
                case YapAngleTypes.Angle90:
                    printFormatField.X = HexBigEndianToInt(bytes[0], bytes[1], bytes[2], bytes[3]) / Device.DotsVertical + printFormatField.Height;
                    printFormatField.Y = height + gap + 10.0 - printFormatField.Height - HexBigEndianToInt(bytes[4], bytes[5], bytes[6], bytes[7]) / Device.DotsVertical;

                    break;
                // At 180 degrees, X is the plain scaled value and Y adds the field's Height
                // instead of subtracting it. With the numbers above, Y is 40 + 2 + 10 + 5 − 10 =
                // 47.
                case YapAngleTypes.Angle180:
                    printFormatField.X = HexBigEndianToInt(bytes[0], bytes[1], bytes[2], bytes[3]) / Device.DotsVertical;
                    printFormatField.Y = height + gap + 10.0 + printFormatField.Height - HexBigEndianToInt(bytes[4], bytes[5], bytes[6], bytes[7]) / Device.DotsVertical;

                    break;
                // At 270 degrees, the field's Width, not its Height, offsets Y. Whether Width is
                // added or subtracted depends on the field name.
                case YapAngleTypes.Angle270:
                    switch (printFormatField.Fieldname)
                    {
                        // These names subtract Width from Y. With Width 30 and the other numbers
                        // above, Y is 40 + 2 + 10 − 30 − 10 = 22. Origin is read by the numeric
                        // reader but still belongs to this group.
                        case YapFieldNames.CommodityName:
                        case YapFieldNames.Ingredients:
                        case YapFieldNames.SpecialMessage:
                        case YapFieldNames.Frame1:
                        case YapFieldNames.Frame2:
                        case YapFieldNames.Frame3:
                        case YapFieldNames.Frame4:
                        case YapFieldNames.Frame5:
                        case YapFieldNames.Frame6:
                        case YapFieldNames.Frame7:
                        case YapFieldNames.Frame8:
                        case YapFieldNames.Frame9:
                        case YapFieldNames.Frame10:
                        case YapFieldNames.Origin:
                        case YapFieldNames.Advertisement:
                            printFormatField.X = HexBigEndianToInt(bytes[0], bytes[1], bytes[2], bytes[3]) / Device.DotsVertical;
                            printFormatField.Y = height + gap + 10.0 - printFormatField.Width - HexBigEndianToInt(bytes[4], bytes[5], bytes[6], bytes[7]) / Device.DotsVertical;

                            break;
                        // Every other name adds Width, which covers images, PLU texts, Place,
                        // ShopName and most numeric fields. With the same numbers, Y is 40 + 2 +
                        // 10 + 30 − 10 = 72. Numeric fields get no Width from their reader, so the
                        // value they already carry is used.
                        default:
                            printFormatField.X = HexBigEndianToInt(bytes[0], bytes[1], bytes[2], bytes[3]) / Device.DotsVertical;
                            printFormatField.Y = height + gap + 10.0 + printFormatField.Width - HexBigEndianToInt(bytes[4], bytes[5], bytes[6], bytes[7]) / Device.DotsVertical;

                            break;
                    }

                    break;
                // Angle0 lands here, along with every angle byte GetAngleType did not recognise. X
                // is just the scaled raw X, and Y subtracts Height as in the worked example.
                default:
                    printFormatField.X = HexBigEndianToInt(bytes[0], bytes[1], bytes[2], bytes[3]) / Device.DotsVertical;
                    printFormatField.Y = height + gap + 10.0 - printFormatField.Height - HexBigEndianToInt(bytes[4], bytes[5], bytes[6], bytes[7]) / Device.DotsVertical;

                    break;
            }
        }

        /// <summary>
        /// Reads the box layout. Width is at offsets 8–11 and height at 12–15. Status is the single
        /// byte at 19, the last of the slot at 16–19. The angle is the single byte at 31. The other
        /// bytes are skipped, either as whole four-byte slots or as the first three bytes of a slot
        /// whose last byte is the value.
        /// </summary>
        protected virtual void ReadBoxField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            // Offsets 0–7 are left to BytesToPrintFormatField, which reads X and Y from them after
            // this method returns.
            int index = 8;
            // Width is scaled with DotsHorizontal, while Height on the next line uses
            // DotsVertical. If DotsHorizontal were 8, a raw width of 240 dots would give 30.
            printFormatField.Width = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsHorizontal;
            printFormatField.Height = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsVertical;
            index += 3;
            // bytes[index].ToString() gives the byte's decimal text, and int.Parse turns it back
            // into the same number, so a value from 0 to 255 reaches the enum cast. GetStatusType
            // then maps 0 to Normal and any other value to Digital.
            printFormatField.Status = GetStatusType((YapDigiDPSStatusTypes)int.Parse(bytes[index++].ToString()));
            index += 4;
            index += 4;
            index += 3;
            // The angle byte is always at offset 31 in every layout. The cast does not check the
            // value, and GetAngleType turns anything it does not recognise into Angle0.
            printFormatField.Angle = GetAngleType((YapDigiDPSAngleTypes)int.Parse(bytes[index++].ToString()));
            // The remaining five slots, 32–51, hold nothing this reader uses. The skips leave
            // index at 52, the same end point every reader reaches.
            index += 4;
            index += 4;
            index += 4;
            index += 4;
            index += 4;
        }
        /// <summary>
        /// Reads the numeric layout. Slots 8–11 and 12–15 are skipped, so Width and Height stay as
        /// they were. The slot at 16–19 is a font code, the angle byte sits at 31 as in the other
        /// layouts, and the digit count is the single byte at 35.
        /// </summary>
        protected virtual void ReadNumericField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            int index = 8;
            index += 4;
            index += 4;
            // tmp is the whole four-byte font code at offsets 16–19, read as one value rather than
            // as its last byte.
            int tmp = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]);

            // Zero or a negative value means there is no code. In that case Status and
            // CharacterSize are left unchanged, not reset.
            if (tmp > 0)
            {
                printFormatField.Status = YapStatusTypes.Digital;
                // GetAlphabetFontSize matches the code exactly, and GetFontSize then maps the
                // result to a Yap size. For example, 1013025 becomes M2 and then Large2. An
                // unlisted positive code becomes S1 and then Small, while Status still becomes
                // Digital.
                printFormatField.CharacterSize = GetFontSize(GetAlphabetFontSize(tmp));
            }

            index += 4;
            index += 4;
            index += 3;
            // The angle is read from offset 31, as in the box layout. The three single increments
            // after it skip offsets 32–34.
            printFormatField.Angle = GetAngleType((YapDigiDPSAngleTypes)int.Parse(bytes[index++].ToString()));
            index++;
            index++;
            index++;
            // Offset 35 is the last byte of the slot at 32–35. It is stored as its raw value from
            // 0 to 255, with no scaling.
            printFormatField.NumberDigits = bytes[index++];
            // The last four slots, 36–51, are skipped, so index ends at 52.
            index += 4;
            index += 4;
            index += 4;
            index += 4;
        }
        /// <summary>
        /// Uses the same layout as ReadBoxField, except that the whole slot at 16–19 is skipped.
        /// The status byte is therefore never read, and Status is never set for Barcode2.
        /// </summary>
        protected virtual void ReadSimpleBoxField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            int index = 8;
            printFormatField.Width = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsHorizontal;
            printFormatField.Height = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsVertical;
            // Skips offsets 16–27. The three bytes skipped after that, 28–30, bring index to the
            // angle byte at 31.
            index += 4;
            index += 4;
            index += 4;
            index += 3;
            printFormatField.Angle = GetAngleType((YapDigiDPSAngleTypes)int.Parse(bytes[index++].ToString()));
            index += 4;
            index += 4;
            index += 4;
            index += 4;
            index += 4;
        }
        /// <summary>
        /// Reads the image layout. It matches the box layout up to the angle byte at 31. After
        /// that, the slot at 40–43 gives ImageNumber, and slots 32–39 and 44–51 are skipped.
        /// </summary>
        protected virtual void ReadImageField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            int index = 8;
            printFormatField.Width = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsHorizontal;
            printFormatField.Height = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsVertical;
            index += 3;
            // Status comes from offset 19 the same way as in ReadBoxField, so a zero byte gives
            // Normal and anything else gives Digital.
            printFormatField.Status = GetStatusType((YapDigiDPSStatusTypes)int.Parse(bytes[index++].ToString()));
            index += 4;
            index += 4;
            index += 3;
            printFormatField.Angle = GetAngleType((YapDigiDPSAngleTypes)int.Parse(bytes[index++].ToString()));
            index += 4;
            index += 4;
            // ImageNumber is stored as the raw four-byte value, with no dot scaling.
            printFormatField.ImageNumber = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]);
            index += 4;
            index += 4;
        }
        /// <summary>
        /// Reads the frame layout. Width and height are read as in a box, the line thickness is a
        /// full four-byte value at 16–19, and the angle byte is at 31.
        /// </summary>
        protected virtual void ReadFrameField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, double height, double gap)
        {
            int index = 8;
            printFormatField.Width = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsHorizontal;
            printFormatField.Height = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]) / Device.DotsVertical;
            // Unlike the status read in the box layout, all four bytes of this slot count, not
            // only the last one.
            int tmp = HexBigEndianToInt(bytes[index++], bytes[index++], bytes[index++], bytes[index++]);

            // A thickness of zero or less leaves Status and ThicknessFrame as they were. A
            // positive one, say 2, sets Status to Digital and ThicknessFrame to 2, unscaled.
            if (tmp > 0)
            {
                printFormatField.Status = YapStatusTypes.Digital;
                printFormatField.ThicknessFrame = tmp;
            }

            index += 4;
            index += 4;
            index += 3;
            // The angle is read from the same offset, 31, as in every other layout, and the
            // remaining skips bring index to 52.
            printFormatField.Angle = GetAngleType((YapDigiDPSAngleTypes)int.Parse(bytes[index++].ToString()));
            index += 4;
            index += 4;
            index += 4;
            index += 4;
            index += 4;
        }
        #endregion

        #region Protected Types
        /// <summary>
        /// Matches the full font code from a numeric record against a fixed list. The match is
        /// exact, so a code that differs in any digit falls to the default.
        /// </summary>
        protected YapDigiDPSFontSizeTypes GetAlphabetFontSize(int value)
        {
            switch (value)
            {
                case 1005009:
                    return YapDigiDPSFontSizeTypes.S1;
                case 1006012:
                    return YapDigiDPSFontSizeTypes.S2;
                case 1007015:
                    return YapDigiDPSFontSizeTypes.S3;
                case 1008016:
                    return YapDigiDPSFontSizeTypes.S4;
                case 1011017:
                    return YapDigiDPSFontSizeTypes.S5;
                case 1011025:
                    return YapDigiDPSFontSizeTypes.M1;
                case 1013025:
                    return YapDigiDPSFontSizeTypes.M2;
                case 1015030:
                    return YapDigiDPSFontSizeTypes.M3;
                case 1024050:
                    return YapDigiDPSFontSizeTypes.M4;
                // An unknown code gives S1, the same result as the first listed code, so callers
                // cannot tell the two apart afterwards.
                default:
                    return YapDigiDPSFontSizeTypes.S1;
            }
        }
        /// <summary>
        /// Maps a size number to a Yap font size over a sparse set of values. Numbers between the
        /// listed ones, such as 2 or 4, fall to Small, the same result as 1.
        /// </summary>
        protected YapFontSizeTypes GetLetter1Size(int value)
        {
            switch (value)
            {
                case 1:
                    return YapFontSizeTypes.Small;
                case 3:
                    return YapFontSizeTypes.MediumSmall;
                case 5:
                    return YapFontSizeTypes.Medium;
                case 6:
                    return YapFontSizeTypes.MediumFieldName;
                case 9:
                    return YapFontSizeTypes.Large;
                case 11:
                    return YapFontSizeTypes.Large1;
                case 13:
                    return YapFontSizeTypes.Large2;
                case 17:
                    return YapFontSizeTypes.Huge;
                case 19:
                    return YapFontSizeTypes.Huge1;
                case 23:
                    return YapFontSizeTypes.Huge2;
                default:
                    return YapFontSizeTypes.Small;
            }
        }
        /// <summary>
        /// Covers the same target sizes over the consecutive numbers 1 to 9, but this scale has no
        /// Large: 4 gives MediumFieldName and 5 gives Large1. Zero, negative numbers and anything
        /// above 9 give Small.
        /// </summary>
        protected YapFontSizeTypes GetLetter2Size(int value)
        {
            switch (value)
            {
                case 1:
                    return YapFontSizeTypes.Small;
                case 2:
                    return YapFontSizeTypes.MediumSmall;
                case 3:
                    return YapFontSizeTypes.Medium;
                case 4:
                    return YapFontSizeTypes.MediumFieldName;
                case 5:
                    return YapFontSizeTypes.Large1;
                case 6:
                    return YapFontSizeTypes.Large2;
                case 7:
                    return YapFontSizeTypes.Huge;
                case 8:
                    return YapFontSizeTypes.Huge1;
                case 9:
                    return YapFontSizeTypes.Huge2;
                default:
                    return YapFontSizeTypes.Small;
            }
        }
        /// <summary>
        /// This is the second step after GetAlphabetFontSize. The nine DPS sizes map in order onto
        /// Small through Huge1, so Huge2 never comes from this method. Enum values with no case
        /// give Small.
        /// </summary>
        protected YapFontSizeTypes GetFontSize(YapDigiDPSFontSizeTypes fontSize)
        {
            switch (fontSize)
            {
                case YapDigiDPSFontSizeTypes.S1:
                    return YapFontSizeTypes.Small;
                case YapDigiDPSFontSizeTypes.S2:
                    return YapFontSizeTypes.MediumSmall;
                case YapDigiDPSFontSizeTypes.S3:
                    return YapFontSizeTypes.Medium;
                case YapDigiDPSFontSizeTypes.S4:
                    return YapFontSizeTypes.MediumFieldName;
                case YapDigiDPSFontSizeTypes.S5:
                    return YapFontSizeTypes.Large;
                case YapDigiDPSFontSizeTypes.M1:
                    return YapFontSizeTypes.Large1;
                case YapDigiDPSFontSizeTypes.M2:
                    return YapFontSizeTypes.Large2;
                case YapDigiDPSFontSizeTypes.M3:
                    return YapFontSizeTypes.Huge;
                case YapDigiDPSFontSizeTypes.M4:
                    return YapFontSizeTypes.Huge1;
                default:
                    return YapFontSizeTypes.Small;
            }
        }
        /// <summary>
        /// Translates a DPS label type into a Yap label type case by case. No arithmetic links the
        /// two enums, so each DPS value needs its own case.
        /// </summary>
        protected YapLabelTypes GetLabelType(YapDigiDPSLabelTypes labelType)
        {
            switch (labelType)
            {
                case YapDigiDPSLabelTypes.T1:
                    return YapLabelTypes.SEquivalentClient;
                case YapDigiDPSLabelTypes.T2:
                    return YapLabelTypes.EquivalentClient;
                case YapDigiDPSLabelTypes.T3:
                    return YapLabelTypes.Equivalent;
                case YapDigiDPSLabelTypes.T4:
                    return YapLabelTypes.PackDateSellByDateTime;
                case YapDigiDPSLabelTypes.T5:
                    return YapLabelTypes.PackDate;
                case YapDigiDPSLabelTypes.T6:
                    return YapLabelTypes.PackTime;
                case YapDigiDPSLabelTypes.T7:
                    return YapLabelTypes.Tel;
                case YapDigiDPSLabelTypes.T8:
                    return YapLabelTypes.BirthDate;
                case YapDigiDPSLabelTypes.T9:
                    return YapLabelTypes.Ingredients;
                case YapDigiDPSLabelTypes.T10:
                    return YapLabelTypes.Sex;
                case YapDigiDPSLabelTypes.T11:
                    return YapLabelTypes.NonHormones;
                case YapDigiDPSLabelTypes.T12:
                    return YapLabelTypes.RearingMethod;
                case YapDigiDPSLabelTypes.S:
                    return YapLabelTypes.TotalPrices;
                case YapDigiDPSLabelTypes.A:
                    return YapLabelTypes.Tare;
                case YapDigiDPSLabelTypes.B:
                    return YapLabelTypes.OriginCountry;
                case YapDigiDPSLabelTypes.C:
                    return YapLabelTypes.Name;
                case YapDigiDPSLabelTypes.F1:
                    return YapLabelTypes.RawMaterialName;
                case YapDigiDPSLabelTypes.F2:
                    return YapLabelTypes.ProductName;
                case YapDigiDPSLabelTypes.F3:
                    return YapLabelTypes.Symbol;
                case YapDigiDPSLabelTypes.F4:
                    return YapLabelTypes.Grade;
                case YapDigiDPSLabelTypes.F5:
                    return YapLabelTypes.Brand;
                case YapDigiDPSLabelTypes.F6:
                    return YapLabelTypes.CarbohydrateOrLoSolt;
                case YapDigiDPSLabelTypes.F7:
                    return YapLabelTypes.AdvertisingMessgae;
                case YapDigiDPSLabelTypes.F8:
                    return YapLabelTypes.NonUseSaturatedFatty;
                case YapDigiDPSLabelTypes.F9:
                    return YapLabelTypes.AdditiveName;
                case YapDigiDPSLabelTypes.F10:
                    return YapLabelTypes.ManufacturingOrder;
                case YapDigiDPSLabelTypes.F11:
                    return YapLabelTypes.Packing;
                case YapDigiDPSLabelTypes.F12:
                    return YapLabelTypes.NickNameCode;
                case YapDigiDPSLabelTypes.F13:
                    return YapLabelTypes.Shipper;
                case YapDigiDPSLabelTypes.F14:
                    return YapLabelTypes.UpperLongName;
                case YapDigiDPSLabelTypes.F15:
                    return YapLabelTypes.WeighingTimes;
                case YapDigiDPSLabelTypes.F16:
                    return YapLabelTypes.Hormones;
                case YapDigiDPSLabelTypes.F17:
                    return YapLabelTypes.FirstManufacturerInfo;
                case YapDigiDPSLabelTypes.F18:
                    return YapLabelTypes.IdNumberOriginal;
                case YapDigiDPSLabelTypes.F19:
                    return YapLabelTypes.UsedByDate;
                case YapDigiDPSLabelTypes.F20:
                    return YapLabelTypes.Purchaser;
                case YapDigiDPSLabelTypes.F21:
                    return YapLabelTypes.CenterName;
                case YapDigiDPSLabelTypes.F22:
                    return YapLabelTypes.GroupCode;
                case YapDigiDPSLabelTypes.F23:
                    return YapLabelTypes.Age;
                case YapDigiDPSLabelTypes.F24:
                    return YapLabelTypes.ClassName;
                case YapDigiDPSLabelTypes.F25:
                    return YapLabelTypes.StoresNumber;
                case YapDigiDPSLabelTypes.F26:
                    return YapLabelTypes.OriginRegion;
                case YapDigiDPSLabelTypes.F27:
                    return YapLabelTypes.SecondManufacturersInfo;
                case YapDigiDPSLabelTypes.F28:
                    return YapLabelTypes.PackingInterval;
                case YapDigiDPSLabelTypes.F29:
                    return YapLabelTypes.Consumption;
                case YapDigiDPSLabelTypes.F30:
                    return YapLabelTypes.ClientCode;
                case YapDigiDPSLabelTypes.F31:
                    return YapLabelTypes.ClientName;
                case YapDigiDPSLabelTypes.F32:
                    return YapLabelTypes.Supplier;
                case YapDigiDPSLabelTypes.F33:
                    return YapLabelTypes.InformantTel;
                case YapDigiDPSLabelTypes.F34:
                    return YapLabelTypes.SaturatedFattyAcid;
                case YapDigiDPSLabelTypes.F35:
                    return YapLabelTypes.Thawing;
                case YapDigiDPSLabelTypes.F36:
                    return YapLabelTypes.ContentsWeight;
                case YapDigiDPSLabelTypes.F37:
                    return YapLabelTypes.MethodDelivery;
                case YapDigiDPSLabelTypes.F38:
                    return YapLabelTypes.ProducedArea;
                case YapDigiDPSLabelTypes.F39:
                    return YapLabelTypes.ProductionDate;
                case YapDigiDPSLabelTypes.F40:
                    return YapLabelTypes.ExpirationDate;
                case YapDigiDPSLabelTypes.F41:
                    return YapLabelTypes.ShelfLife;
                case YapDigiDPSLabelTypes.F42:
                    return YapLabelTypes.ProductionTime;
                case YapDigiDPSLabelTypes.F43:
                    return YapLabelTypes.VatRegistrationNumber;
                case YapDigiDPSLabelTypes.F44:
                    return YapLabelTypes.Address;
                case YapDigiDPSLabelTypes.F45:
                    return YapLabelTypes.Salt;
                case YapDigiDPSLabelTypes.F46:
                    return YapLabelTypes.ProtectInstructions;
                case YapDigiDPSLabelTypes.F47:
                    return YapLabelTypes.Mart;
                case YapDigiDPSLabelTypes.F48:
                    return YapLabelTypes.ProductPrice;
                case YapDigiDPSLabelTypes.F49:
                    return YapLabelTypes.TotalPrice;
                case YapDigiDPSLabelTypes.F50:
                    return YapLabelTypes.ProductPriceUnit;
                // Values with no case fall back to RawMaterialName. F1 also returns
                // RawMaterialName, so callers cannot tell an unmatched value from F1.
                default:
                    return YapLabelTypes.RawMaterialName;
            }
        }
        /// <summary>
        /// Returns the Yap barcode format for a DPS layout and sets barcodeRightSide through the
        /// out parameter. Every path assigns it before returning, as C# requires. Layouts whose
        /// name contains W digits set RightSide, and Default sets Price. Every other value sets
        /// LeftSide, including NonBarcode and values with no case.
        /// </summary>
        protected YapBarcodeFormatTypes GetBarcodeFormatType(YapDigiDPSBarcodeFormatTypes barcodeFormat, out YapBarcodeRightSideTypes barcodeRightSide)
        {
            // The P and W versions of a layout mostly return the same format type and differ only
            // in barcodeRightSide. For example, F2_CC_PPPP_CD and F2_CC_WWWW_CD both give Ean8,
            // with LeftSide and RightSide respectively.
            switch (barcodeFormat)
            {
                case YapDigiDPSBarcodeFormatTypes.F1F2_CC_PPPPPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Jan8AddOn2;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CC_WWWWWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Jan8AddOn2;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCC_PPPPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Jan8AddOn5;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCC_WWWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Jan8AddOn5;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PCD_PPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcE;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PPPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcEAdd;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WCD_WWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcE;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WWWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcEAdd;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_PPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Jan8;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_WWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Jan8;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Jan13;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcEJan;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcAStandard;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WCD_WWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Itf;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcAStandard;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcEJan8Price;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_WWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcEJan8Price;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Ean13;
                case YapDigiDPSBarcodeFormatTypes.F2_CC_PPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Ean8;
                case YapDigiDPSBarcodeFormatTypes.F2_CC_WWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Ean8;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PCD_PPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Code128;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PPPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcA;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WCD_WWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.Code128;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WWWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcA;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PCD_PPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcEPrice;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PPPPP_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.UpcAPrice;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WCD_WWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcEPrice;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WWWWW_CD:
                    barcodeRightSide = YapBarcodeRightSideTypes.RightSide;
                    return YapBarcodeFormatTypes.UpcAPrice;
                // NonBarcode yields None. That is distinct from Unknown, which the default case
                // returns for values with no case.
                case YapDigiDPSBarcodeFormatTypes.NonBarcode:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.None;
                // Default is the only input that sets Price, and it is also the only one that
                // returns the Default format.
                case YapDigiDPSBarcodeFormatTypes.Default:
                    barcodeRightSide = YapBarcodeRightSideTypes.Price;
                    return YapBarcodeFormatTypes.Default;
                default:
                    barcodeRightSide = YapBarcodeRightSideTypes.LeftSide;
                    return YapBarcodeFormatTypes.Unknown;
            }
        }
        /// <summary>
        /// Renames the DPS quantity symbols one to one; NoSymbol becomes None.
        /// </summary>
        protected YapQuantitySymbolTypes GetQuantitySymbolType(YapDigiDPSQuantitySymbolTypes quantitySymbol)
        {
            switch (quantitySymbol)
            {
                case YapDigiDPSQuantitySymbolTypes.FOR:
                    return YapQuantitySymbolTypes.For;
                case YapDigiDPSQuantitySymbolTypes.G:
                    return YapQuantitySymbolTypes.G;
                case YapDigiDPSQuantitySymbolTypes.KG:
                    return YapQuantitySymbolTypes.Kg;
                case YapDigiDPSQuantitySymbolTypes.LB:
                    return YapQuantitySymbolTypes.Lb;
                case YapDigiDPSQuantitySymbolTypes.Meter:
                    return YapQuantitySymbolTypes.Meter;
                case YapDigiDPSQuantitySymbolTypes.NoSymbol:
                    return YapQuantitySymbolTypes.None;
                case YapDigiDPSQuantitySymbolTypes.OZ:
                    return YapQuantitySymbolTypes.Oz;
                case YapDigiDPSQuantitySymbolTypes.PCS:
                    return YapQuantitySymbolTypes.Pcs;
                // Values with no case give Kg, the same as KG, so an unknown symbol reads as
                // kilograms.
                default:
                    return YapQuantitySymbolTypes.Kg;
            }
        }
        protected YapPresetStatusTypes GetPresetStatusType(YapDigiDPSPresetStatusTypes presetStatus)
        {
            switch (presetStatus)
            {
                case YapDigiDPSPresetStatusTypes.PLUKey:
                    return YapPresetStatusTypes.Enabled;
                default:
                    return YapPresetStatusTypes.Enabled;
            }
        }
        /// <summary>
        /// Callers cast a raw byte straight to the DPS enum, so any value from 0 to 255 can arrive
        /// here. Only the three named rotations are kept. Everything else becomes Angle0, which
        /// BytesToPrintFormatField then handles in its default position case.
        /// </summary>
        protected YapAngleTypes GetAngleType(YapDigiDPSAngleTypes angle)
        {
            switch (angle)
            {
                case YapDigiDPSAngleTypes.Angle90:
                    return YapAngleTypes.Angle90;
                case YapDigiDPSAngleTypes.Angle180:
                    return YapAngleTypes.Angle180;
                case YapDigiDPSAngleTypes.Angle270:
                    return YapAngleTypes.Angle270;
                default:
                    return YapAngleTypes.Angle0;
            }
        }
        /// <summary>
        /// The literal 0 matches the enum member whose value is 0, whatever that member is named. A
        /// 0 gives Normal, and every other value gives Digital, including bytes with no named
        /// member.
        /// </summary>
        protected YapStatusTypes GetStatusType(YapDigiDPSStatusTypes status)
        {
            switch (status)
            {
                case 0:
                    return YapStatusTypes.Normal;
                default:
                    return YapStatusTypes.Digital;
            }
        }
        /// <summary>
        /// Translates a DPS field name into the Yap name that BytesToPrintFormatField switches on.
        /// Most names keep their meaning, but the numbering shifts. DPS Text1–Text20 become
        /// PLUText1–PLUText20, and DPS PLUText1–PLUText16 become PLUText33–PLUText48. Barcode
        /// becomes Barcode2, and Barcode2–Barcode5 become Barcode9–Barcode12.
        /// </summary>
        protected YapFieldNames GetFieldName(YapDigiDPSFieldNames fieldName)
        {
            switch (fieldName)
            {
                case YapDigiDPSFieldNames.CommodityName:
                    return YapFieldNames.CommodityName;
                case YapDigiDPSFieldNames.Ingredients:
                    return YapFieldNames.Ingredients;
                case YapDigiDPSFieldNames.ShopName:
                    return YapFieldNames.ShopName;
                case YapDigiDPSFieldNames.SpecialMessage:
                    return YapFieldNames.SpecialMessage;
                case YapDigiDPSFieldNames.Place:
                    return YapFieldNames.Place;
                case YapDigiDPSFieldNames.Price:
                    return YapFieldNames.Price;
                case YapDigiDPSFieldNames.PackedDate:
                    return YapFieldNames.PackDate;
                case YapDigiDPSFieldNames.PackedTime:
                    return YapFieldNames.PackTime;
                case YapDigiDPSFieldNames.Text1:
                    return YapFieldNames.PLUText1;
                case YapDigiDPSFieldNames.Text2:
                    return YapFieldNames.PLUText2;
                case YapDigiDPSFieldNames.Text3:
                    return YapFieldNames.PLUText3;
                case YapDigiDPSFieldNames.Text4:
                    return YapFieldNames.PLUText4;
                case YapDigiDPSFieldNames.Text5:
                    return YapFieldNames.PLUText5;
                case YapDigiDPSFieldNames.Text6:
                    return YapFieldNames.PLUText6;
                case YapDigiDPSFieldNames.Text7:
                    return YapFieldNames.PLUText7;
                case YapDigiDPSFieldNames.Text8:
                    return YapFieldNames.PLUText8;
                case YapDigiDPSFieldNames.Text9:
                    return YapFieldNames.PLUText9;
                case YapDigiDPSFieldNames.Text10:
                    return YapFieldNames.PLUText10;
                case YapDigiDPSFieldNames.Text11:
                    return YapFieldNames.PLUText11;
                case YapDigiDPSFieldNames.Text12:
                    return YapFieldNames.PLUText12;
                case YapDigiDPSFieldNames.Text13:
                    return YapFieldNames.PLUText13;
                case YapDigiDPSFieldNames.Text14:
                    return YapFieldNames.PLUText14;
                case YapDigiDPSFieldNames.Text15:
                    return YapFieldNames.PLUText15;
                case YapDigiDPSFieldNames.Text16:
                    return YapFieldNames.PLUText16;
                case YapDigiDPSFieldNames.Text17:
                    return YapFieldNames.PLUText17;
                case YapDigiDPSFieldNames.Text18:
                    return YapFieldNames.PLUText18;
                case YapDigiDPSFieldNames.Text19:
                    return YapFieldNames.PLUText19;
                case YapDigiDPSFieldNames.Text20:
                    return YapFieldNames.PLUText20;
                // The DPS PLU texts are offset by 32; for example, DPS PLUText5 becomes PLUText37.
                case YapDigiDPSFieldNames.PLUText1:
                    return YapFieldNames.PLUText33;
                case YapDigiDPSFieldNames.PLUText2:
                    return YapFieldNames.PLUText34;
                case YapDigiDPSFieldNames.PLUText3:
                    return YapFieldNames.PLUText35;
                case YapDigiDPSFieldNames.PLUText4:
                    return YapFieldNames.PLUText36;
                case YapDigiDPSFieldNames.PLUText5:
                    return YapFieldNames.PLUText37;
                case YapDigiDPSFieldNames.PLUText6:
                    return YapFieldNames.PLUText38;
                case YapDigiDPSFieldNames.PLUText7:
                    return YapFieldNames.PLUText39;
                case YapDigiDPSFieldNames.PLUText8:
                    return YapFieldNames.PLUText40;
                case YapDigiDPSFieldNames.PLUText9:
                    return YapFieldNames.PLUText41;
                case YapDigiDPSFieldNames.PLUText10:
                    return YapFieldNames.PLUText42;
                case YapDigiDPSFieldNames.PLUText11:
                    return YapFieldNames.PLUText43;
                case YapDigiDPSFieldNames.PLUText12:
                    return YapFieldNames.PLUText44;
                case YapDigiDPSFieldNames.PLUText13:
                    return YapFieldNames.PLUText45;
                case YapDigiDPSFieldNames.PLUText14:
                    return YapFieldNames.PLUText46;
                case YapDigiDPSFieldNames.PLUText15:
                    return YapFieldNames.PLUText47;
                case YapDigiDPSFieldNames.PLUText16:
                    return YapFieldNames.PLUText48;
                // Of the barcode results, only Barcode2 has a case in the reader switch of
                // BytesToPrintFormatField.
                case YapDigiDPSFieldNames.Barcode:
                    return YapFieldNames.Barcode2;
                case YapDigiDPSFieldNames.Barcode2:
                    return YapFieldNames.Barcode9;
                case YapDigiDPSFieldNames.Barcode3:
                    return YapFieldNames.Barcode10;
                case YapDigiDPSFieldNames.Barcode4:
                    return YapFieldNames.Barcode11;
                case YapDigiDPSFieldNames.Barcode5:
                    return YapFieldNames.Barcode12;
                case YapDigiDPSFieldNames.Frame1:
                    return YapFieldNames.Frame1;
                case YapDigiDPSFieldNames.Frame2:
                    return YapFieldNames.Frame2;
                case YapDigiDPSFieldNames.Frame3:
                    return YapFieldNames.Frame3;
                case YapDigiDPSFieldNames.Frame4:
                    return YapFieldNames.Frame4;
                case YapDigiDPSFieldNames.Frame5:
                    return YapFieldNames.Frame5;
                case YapDigiDPSFieldNames.Frame6:
                    return YapFieldNames.Frame6;
                case YapDigiDPSFieldNames.Frame7:
                    return YapFieldNames.Frame7;
                case YapDigiDPSFieldNames.Frame8:
                    return YapFieldNames.Frame8;
                case YapDigiDPSFieldNames.Frame9:
                    return YapFieldNames.Frame9;
                case YapDigiDPSFieldNames.Frame10:
                    return YapFieldNames.Frame10;
                case YapDigiDPSFieldNames.Reference:
                    return YapFieldNames.Reference;
                case YapDigiDPSFieldNames.Image1:
                    return YapFieldNames.Image1;
                case YapDigiDPSFieldNames.Image2:
                    return YapFieldNames.Image2;
                case YapDigiDPSFieldNames.Image3:
                    return YapFieldNames.Image3;
                case YapDigiDPSFieldNames.Image4:
                    return YapFieldNames.Image4;
                case YapDigiDPSFieldNames.Image5:
                    return YapFieldNames.Image5;
                case YapDigiDPSFieldNames.Image6:
                    return YapFieldNames.Image6;
                case YapDigiDPSFieldNames.Image7:
                    return YapFieldNames.Image7;
                case YapDigiDPSFieldNames.Image8:
                    return YapFieldNames.Image8;
                case YapDigiDPSFieldNames.Image9:
                    return YapFieldNames.Image9;
                case YapDigiDPSFieldNames.Image10:
                    return YapFieldNames.Image10;
                case YapDigiDPSFieldNames.Advertisement:
                    return YapFieldNames.Advertisement;
                case YapDigiDPSFieldNames.PLUNumber:
                    return YapFieldNames.PLUNumber;
                case YapDigiDPSFieldNames.Weight:
                    return YapFieldNames.Weight;
                case YapDigiDPSFieldNames.Quantity:
                    return YapFieldNames.Quantity;
                case YapDigiDPSFieldNames.QuantitySymbol:
                    return YapFieldNames.QuantitySymbol;
                case YapDigiDPSFieldNames.Logo:
                    return YapFieldNames.Logo;
                // Price names are renamed rather than kept. UnitPrice becomes PriceFor, and the
                // before-discount pair becomes PriceFor2 and PriceFor3. SecondUnitPrice becomes
                // QuantityPrice, and SecondTotalPrice becomes QuantityPrice2.
                case YapDigiDPSFieldNames.UnitPrice:
                    return YapFieldNames.PriceFor;
                case YapDigiDPSFieldNames.PriceBeforeDiscount:
                    return YapFieldNames.PriceFor2;
                case YapDigiDPSFieldNames.UnitPriceBeforeDiscount:
                    return YapFieldNames.PriceFor3;
                case YapDigiDPSFieldNames.DiscountValue:
                    return YapFieldNames.DiscountValue;
                case YapDigiDPSFieldNames.SecondTotalPrice:
                    return YapFieldNames.QuantityPrice2;
                case YapDigiDPSFieldNames.SecondUnitPrice:
                    return YapFieldNames.QuantityPrice;
                case YapDigiDPSFieldNames.SellByDate:
                    return YapFieldNames.SellByDate;
                case YapDigiDPSFieldNames.SellByTime:
                    return YapFieldNames.SellByTime;
                case YapDigiDPSFieldNames.ProductionDate:
                    return YapFieldNames.ProductionDate;
                case YapDigiDPSFieldNames.UsedByDate:
                    return YapFieldNames.UsedByDate;
                case YapDigiDPSFieldNames.Tare:
                    return YapFieldNames.Tare;
                case YapDigiDPSFieldNames.AveragePrice:
                    return YapFieldNames.AveragePrice;
                case YapDigiDPSFieldNames.AverageWeight:
                    return YapFieldNames.AverageWeight;
                case YapDigiDPSFieldNames.Slaughter:
                    return YapFieldNames.Slaughter;
                case YapDigiDPSFieldNames.SlaughterInCountry:
                    return YapFieldNames.SlaughterInCountry;
                case YapDigiDPSFieldNames.Cut:
                    return YapFieldNames.Cut;
                case YapDigiDPSFieldNames.ProductionCode:
                    return YapFieldNames.ProductionCode;
                case YapDigiDPSFieldNames.ProductionNumber:
                    return YapFieldNames.ProductionNumber;
                case YapDigiDPSFieldNames.CutInCountry:
                    return YapFieldNames.CutInCountry;
                case YapDigiDPSFieldNames.Origin:
                    return YapFieldNames.Origin;
                case YapDigiDPSFieldNames.Born:
                    return YapFieldNames.Born;
                case YapDigiDPSFieldNames.Fatten:
                    return YapFieldNames.Fatten;
                case YapDigiDPSFieldNames.TraceabilityKind:
                    return YapFieldNames.TraceabilityKind;
                case YapDigiDPSFieldNames.TraceabilityCategory:
                    return YapFieldNames.TraceabilityCategory;
                case YapDigiDPSFieldNames.TraceabilityBreed:
                    return YapFieldNames.TraceabilityBreed;
                case YapDigiDPSFieldNames.TraceabilityGTIN:
                    return YapFieldNames.TraceabilityGTIN;
                case YapDigiDPSFieldNames.TraceabilityId:
                    return YapFieldNames.TraceabilityId;
                case YapDigiDPSFieldNames.SerialNumber:
                    return YapFieldNames.SerialNumber;
                case YapDigiDPSFieldNames.StorageTemperature:
                    return YapFieldNames.StorageTemperature;
            }

            // Any DPS name without a case returns PLUNumber, the same as an explicit PLUNumber.
            // Callers therefore cannot tell an unmatched name from a real PLU number field, and
            // such a name is read with the numeric layout.
            return YapFieldNames.PLUNumber;
        }
        #endregion
    }
}
