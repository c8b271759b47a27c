/*
 * Turns the common label and PLU model into the DPS scale's bytes and text. A subclass writes one
 * record into a stream, and the ref byte and string overloads wrap that call in a memory stream
 * and convert the result. PrintFormatFieldToBytes picks a writer by field name to fill size,
 * status, font or thickness, angle, digit and image bytes, then places the position. The Get
 * methods translate common enum values into the scale's own, each falling back to a fixed value
 * for input it does not list. All scaling and text conversion read the code page and dot densities
 * from Device.
 */
#region Using Directives

using System.IO;
using System.Text;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

#endregion


namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Base for encoding the common model into the DPS scale's files: CSV records in the device's
    /// code page and 52-byte label field records. Its maps are the reverse of those in
    /// YapDigiDPSAbstractDecodeJob, so what is sent reads back the same. Subclasses implement
    /// ProcessJob(file, Stream); the byte and string overloads go through it.
    /// </summary>
    public abstract class YapDigiDPSAbstractEncodeJob : YapDigiAbstractEncodeJob
    {
        #region Constructors
        /// <summary>
        /// The device goes to the base; every helper below reads the code page and dot densities
        /// through Device, so encoded output changes with those device settings.
        /// </summary>
        public YapDigiDPSAbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Encodes into a memory stream and replaces the buffer with its bytes; i is left as it is.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The stream grows as needed and ToArray copies exactly the written bytes, so buffer
            // is replaced by a new array of the encoded length, whatever it held before.
            MemoryStream stream = new MemoryStream();
            ProcessJob(supportedFile, stream);
            buffer = stream.ToArray();
            stream.Close();
        }

        /// <summary>
        /// Encodes into a memory stream and reads it back as text in the device's code page.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            MemoryStream stream = new MemoryStream();
            ProcessJob(supportedFile, stream);
            // Writing leaves the position at the end; without this rewind ReadToEnd would return
            // an empty string.
            stream.Position = 0;
            // This StreamReader constructor also looks for a byte order mark, which would take
            // precedence over CharacterEncoding if the encoded bytes began with one.
            StreamReader reader = new StreamReader(stream, CharacterEncoding);
            dataString = reader.ReadToEnd();
            stream.Close();
        }
        #endregion

        #region Protected Properties
        /// <summary>
        /// The device's code page (EncodingCharacters is the code page number).
        /// </summary>
        protected Encoding CharacterEncoding
        {
            // The lookup runs again on each access; a code page number the runtime does not know,
            // or has no provider for, makes GetEncoding throw, so every text encode fails at this
            // point.
            get { return Encoding.GetEncoding((int)Device.EncodingCharacters); }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Builds the 52-byte record of one label field, the layout BytesToPrintFormatField of the
        /// decode job reads: X at bytes 0-3 and Y at 4-7 (big-endian dots), then per field kind
        /// width 8-11, height 12-15, font code or frame thickness 16-19, status 19, angle 31,
        /// digit count 35 and image number 40-43. Y is measured from the far edge of a label of
        /// printFormatHeight plus gap plus 10. Fields the decoder has no reader for get only
        /// their position.
        /// </summary>
        protected byte[] PrintFormatFieldToBytes(YapDigiPrintFormatField printFormatField, double printFormatHeight, double gap)
        {
            // Starts all zero; bytes no writer below sets, such as the image number of a text
            // field or the size of a numeric one, are sent as zero.
            byte[] data = new byte[52];

            switch (printFormatField.Fieldname)
            {
                // Text fields get size, status and angle but no font code, so bytes 16-18 stay
                // zero.
                case YapFieldNames.CommodityName:
                case YapFieldNames.Ingredients:
                case YapFieldNames.SpecialMessage:
                case YapFieldNames.Place:
                case YapFieldNames.ShopName:
                case YapFieldNames.PLUText1:
                case YapFieldNames.PLUText2:
                case YapFieldNames.PLUText3:
                case YapFieldNames.PLUText4:
                case YapFieldNames.PLUText5:
                case YapFieldNames.PLUText6:
                case YapFieldNames.PLUText7:
                case YapFieldNames.PLUText8:
                case YapFieldNames.PLUText9:
                case YapFieldNames.PLUText10:
                case YapFieldNames.PLUText11:
                case YapFieldNames.PLUText12:
                case YapFieldNames.PLUText13:
                case YapFieldNames.PLUText14:
                case YapFieldNames.PLUText15:
                case YapFieldNames.PLUText16:
                case YapFieldNames.PLUText17:
                case YapFieldNames.PLUText18:
                case YapFieldNames.PLUText19:
                case YapFieldNames.PLUText20:
                case YapFieldNames.PLUText33:
                case YapFieldNames.PLUText34:
                case YapFieldNames.PLUText35:
                case YapFieldNames.PLUText36:
                case YapFieldNames.PLUText37:
                case YapFieldNames.PLUText38:
                case YapFieldNames.PLUText39:
                case YapFieldNames.PLUText40:
                case YapFieldNames.PLUText41:
                case YapFieldNames.PLUText42:
                case YapFieldNames.PLUText43:
                case YapFieldNames.PLUText44:
                case YapFieldNames.PLUText45:
                case YapFieldNames.PLUText46:
                case YapFieldNames.PLUText47:
                case YapFieldNames.PLUText48:
                    WriteBoxField(printFormatField, data);
                    break;
                // Image fields carry everything a text field does, plus the image number.
                case YapFieldNames.Image1:
                case YapFieldNames.Image2:
                case YapFieldNames.Image3:
                case YapFieldNames.Image4:
                case YapFieldNames.Image5:
                case YapFieldNames.Image6:
                case YapFieldNames.Image7:
                case YapFieldNames.Image8:
                case YapFieldNames.Image9:
                case YapFieldNames.Image10:
                    WriteImageField(printFormatField, data);
                    break;
                // Numeric, date, time and code fields get no size; they get a font code only when
                // printed, then angle and digit count.
                case YapFieldNames.PLUNumber:
                case YapFieldNames.Price:
                case YapFieldNames.PriceFor:
                case YapFieldNames.DiscountValue:
                case YapFieldNames.Weight:
                case YapFieldNames.Tare:
                case YapFieldNames.Quantity:
                case YapFieldNames.QuantitySymbol:
                case YapFieldNames.PackDate:
                case YapFieldNames.SellByDate:
                case YapFieldNames.UsedByDate:
                case YapFieldNames.ProductionDate:
                case YapFieldNames.PackTime:
                case YapFieldNames.SellByTime:
                case YapFieldNames.QuantityPrice:
                case YapFieldNames.Reference:
                case YapFieldNames.Slaughter:
                case YapFieldNames.Cut:
                case YapFieldNames.ProductionCode:
                case YapFieldNames.Origin:
                case YapFieldNames.Born:
                case YapFieldNames.Fatten:
                    WriteNumericField(printFormatField, data);
                    break;
                // Barcode2 gets size and angle but no status byte, so byte 19 stays zero.
                case YapFieldNames.Barcode2:
                    WriteSimpleBoxField(printFormatField, data);
                    break;
                default:
                    // Frame1 to Frame10 are recognised by enum range rather than listed one by
                    // one.
                    if (IsFrame(printFormatField.Fieldname))
                    {
                        WriteFrameField(printFormatField, data);
                    }
                    break;
            }

            // The position is placed after the kind-specific bytes and only bytes 0-7 are written
            // here, so no writer's output is overwritten.
            double x = printFormatField.X;
            // Example: a label 40 high with gap 2 gives edge 40 + 2 + 10 = 52.
            double edge = printFormatHeight + gap + 10.0;
            double y;
            switch (printFormatField.Angle)
            {
                case YapAngleTypes.Angle90:
                    // At 90 degrees x moves back by the field height: X 30 with Height 8 gives x
                    // 22; y is taken as for an unrotated field.
                    x = printFormatField.X - printFormatField.Height;
                    y = edge - printFormatField.Height - printFormatField.Y;
                    break;
                case YapAngleTypes.Angle180:
                    // At 180 degrees the height is added instead of subtracted and x stays as
                    // given: edge 52, Height 8, Y 5 gives 65.
                    y = edge + printFormatField.Height - printFormatField.Y;
                    break;
                case YapAngleTypes.Angle270:
                    // At 270 degrees the field width takes the place of the height, and whether it
                    // is added or subtracted depends on the field kind.
                    YapFieldNames name = printFormatField.Fieldname;
                    // Frames, the three long text fields, Origin and Advertisement subtract the
                    // width; every other field adds it.
                    if (IsFrame(name) || name == YapFieldNames.CommodityName || name == YapFieldNames.Ingredients
                        || name == YapFieldNames.SpecialMessage || name == YapFieldNames.Origin || name == YapFieldNames.Advertisement)
                    {
                        // Example: edge 52, Width 10, Y 5 gives 52 - 10 - 5 = 37.
                        y = edge - printFormatField.Width - printFormatField.Y;
                    }
                    else
                    {
                        // Same inputs give 52 + 10 - 5 = 57.
                        y = edge + printFormatField.Width - printFormatField.Y;
                    }
                    break;
                default:
                    // Angle0 and any value not listed: with edge 52, Height 8 and Y 5, y is 52 - 8
                    // - 5 = 39.
                    y = edge - printFormatField.Height - printFormatField.Y;
                    break;
            }
            // Math.Round sends midpoints to the even number, so 12.5 dots gives 12 and 13.5 gives
            // 14.
            WriteInt(data, 0, (int)System.Math.Round(x * Device.DotsVertical));
            // y is scaled by DotsVertical; with 8 dots per unit, y 39 becomes 312, written as 00
            // 00 01 38.
            WriteInt(data, 4, (int)System.Math.Round(y * Device.DotsVertical));

            return data;
        }

        /// <summary>
        /// Box layout, also used for images through WriteImageField: size at 8-15, status at 19 and
        /// angle at 31, with 16-18 left zero. Being virtual, a subclass can replace it for its own
        /// model.
        /// </summary>
        protected virtual void WriteBoxField(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            WriteSize(printFormatField, data);
            data[19] = (byte)GetStatusType(printFormatField.Status);
            data[31] = (byte)GetAngleType(printFormatField.Angle);
        }

        /// <summary>
        /// Numeric layout: font code at 16-19 for a printed field, angle at 31 and digit count at
        /// 35; width and height are not written.
        /// </summary>
        protected virtual void WriteNumericField(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            // The font code is written only for a printed field; zero leaves the decoder's
            // status and size untouched.
            if (GetStatusType(printFormatField.Status) == YapDigiDPSStatusTypes.Print)
            {
                // Chains the two maps; for example Large becomes S5 and then code 1011017, whose
                // low byte lands in byte 19.
                WriteInt(data, 16, GetAlphabetFontSize(GetFontSize(printFormatField.CharacterSize)));
            }
            data[31] = (byte)GetAngleType(printFormatField.Angle);
            // In the default unchecked context the cast keeps the low eight bits, so a digit count
            // of 300 would be written as 44.
            data[35] = (byte)printFormatField.NumberDigits;
        }

        /// <summary>
        /// Size and angle only; status and font bytes stay zero.
        /// </summary>
        protected virtual void WriteSimpleBoxField(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            WriteSize(printFormatField, data);
            data[31] = (byte)GetAngleType(printFormatField.Angle);
        }

        protected virtual void WriteImageField(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            // Status and angle come from the box writer, so an image follows the same print rule
            // as text.
            WriteBoxField(printFormatField, data);
            // The image number fills bytes 40-43 in big-endian order.
            WriteInt(data, 40, printFormatField.ImageNumber);
        }

        /// <summary>
        /// Frame layout: size, thickness at 16-19 only when printed, and angle at 31.
        /// </summary>
        protected virtual void WriteFrameField(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            WriteSize(printFormatField, data);
            if (GetStatusType(printFormatField.Status) == YapDigiDPSStatusTypes.Print)
            {
                // Thickness fills bytes 16-19, so byte 19 holds its low byte; a thickness of 3 is
                // written 00 00 00 03. Under Normal status these bytes stay zero.
                WriteInt(data, 16, printFormatField.ThicknessFrame);
            }
            data[31] = (byte)GetAngleType(printFormatField.Angle);
        }

        /// <summary>
        /// Font code of a DPS font size, the codes GetAlphabetFontSize of the decode job reads.
        /// </summary>
        protected int GetAlphabetFontSize(YapDigiDPSFontSizeTypes fontSize)
        {
            // S1 is not listed and shares the default code 1005009 with any other unlisted size.
            switch (fontSize)
            {
                case YapDigiDPSFontSizeTypes.S2:
                    return 1006012;
                case YapDigiDPSFontSizeTypes.S3:
                    return 1007015;
                case YapDigiDPSFontSizeTypes.S4:
                    return 1008016;
                case YapDigiDPSFontSizeTypes.S5:
                    return 1011017;
                case YapDigiDPSFontSizeTypes.M1:
                    return 1011025;
                case YapDigiDPSFontSizeTypes.M2:
                    return 1013025;
                case YapDigiDPSFontSizeTypes.M3:
                    return 1015030;
                case YapDigiDPSFontSizeTypes.M4:
                    return 1024050;
                default:
                    return 1005009;
            }
        }

        /// <summary>
        /// DPS font size of a common size. Sizes the scale has no code for give S1.
        /// </summary>
        protected YapDigiDPSFontSizeTypes GetFontSize(YapFontSizeTypes fontSize)
        {
            // Any size not listed collapses to S1, so such sizes cannot be told apart once
            // encoded.
            switch (fontSize)
            {
                case YapFontSizeTypes.MediumSmall:
                    // For example MediumSmall gives S2, which GetAlphabetFontSize turns into
                    // 1006012.
                    return YapDigiDPSFontSizeTypes.S2;
                case YapFontSizeTypes.Medium:
                    return YapDigiDPSFontSizeTypes.S3;
                case YapFontSizeTypes.MediumFieldName:
                    return YapDigiDPSFontSizeTypes.S4;
                case YapFontSizeTypes.Large:
                    return YapDigiDPSFontSizeTypes.S5;
                case YapFontSizeTypes.Large1:
                    return YapDigiDPSFontSizeTypes.M1;
                case YapFontSizeTypes.Large2:
                    return YapDigiDPSFontSizeTypes.M2;
                case YapFontSizeTypes.Huge:
                    return YapDigiDPSFontSizeTypes.M3;
                case YapFontSizeTypes.Huge1:
                    return YapDigiDPSFontSizeTypes.M4;
                default:
                    return YapDigiDPSFontSizeTypes.S1;
            }
        }

        /// <summary>
        /// DPS label type of a common label type. Unlisted types give F1, the type the decode job
        /// reads unknown codes as.
        /// </summary>
        protected YapDigiDPSLabelTypes GetLabelType(YapLabelTypes labelType)
        {
            // RawMaterialName maps to F1 just as the default does, so an unlisted type is sent
            // exactly like RawMaterialName.
            switch (labelType)
            {
                case YapLabelTypes.SEquivalentClient:
                    return YapDigiDPSLabelTypes.T1;
                case YapLabelTypes.EquivalentClient:
                    return YapDigiDPSLabelTypes.T2;
                case YapLabelTypes.Equivalent:
                    return YapDigiDPSLabelTypes.T3;
                case YapLabelTypes.PackDateSellByDateTime:
                    return YapDigiDPSLabelTypes.T4;
                case YapLabelTypes.PackDate:
                    return YapDigiDPSLabelTypes.T5;
                case YapLabelTypes.PackTime:
                    return YapDigiDPSLabelTypes.T6;
                case YapLabelTypes.Tel:
                    return YapDigiDPSLabelTypes.T7;
                case YapLabelTypes.BirthDate:
                    return YapDigiDPSLabelTypes.T8;
                case YapLabelTypes.Ingredients:
                    return YapDigiDPSLabelTypes.T9;
                case YapLabelTypes.Sex:
                    return YapDigiDPSLabelTypes.T10;
                case YapLabelTypes.NonHormones:
                    return YapDigiDPSLabelTypes.T11;
                case YapLabelTypes.RearingMethod:
                    return YapDigiDPSLabelTypes.T12;
                case YapLabelTypes.TotalPrices:
                    // TotalPrices maps to S, while TotalPrice further down maps to F49; they are
                    // separate entries.
                    return YapDigiDPSLabelTypes.S;
                case YapLabelTypes.Tare:
                    return YapDigiDPSLabelTypes.A;
                case YapLabelTypes.OriginCountry:
                    return YapDigiDPSLabelTypes.B;
                case YapLabelTypes.Name:
                    return YapDigiDPSLabelTypes.C;
                case YapLabelTypes.RawMaterialName:
                    return YapDigiDPSLabelTypes.F1;
                case YapLabelTypes.ProductName:
                    return YapDigiDPSLabelTypes.F2;
                case YapLabelTypes.Symbol:
                    return YapDigiDPSLabelTypes.F3;
                case YapLabelTypes.Grade:
                    return YapDigiDPSLabelTypes.F4;
                case YapLabelTypes.Brand:
                    return YapDigiDPSLabelTypes.F5;
                case YapLabelTypes.CarbohydrateOrLoSolt:
                    return YapDigiDPSLabelTypes.F6;
                case YapLabelTypes.AdvertisingMessgae:
                    return YapDigiDPSLabelTypes.F7;
                case YapLabelTypes.NonUseSaturatedFatty:
                    return YapDigiDPSLabelTypes.F8;
                case YapLabelTypes.AdditiveName:
                    return YapDigiDPSLabelTypes.F9;
                case YapLabelTypes.ManufacturingOrder:
                    return YapDigiDPSLabelTypes.F10;
                case YapLabelTypes.Packing:
                    return YapDigiDPSLabelTypes.F11;
                case YapLabelTypes.NickNameCode:
                    return YapDigiDPSLabelTypes.F12;
                case YapLabelTypes.Shipper:
                    return YapDigiDPSLabelTypes.F13;
                case YapLabelTypes.UpperLongName:
                    return YapDigiDPSLabelTypes.F14;
                case YapLabelTypes.WeighingTimes:
                    return YapDigiDPSLabelTypes.F15;
                case YapLabelTypes.Hormones:
                    return YapDigiDPSLabelTypes.F16;
                case YapLabelTypes.FirstManufacturerInfo:
                    return YapDigiDPSLabelTypes.F17;
                case YapLabelTypes.IdNumberOriginal:
                    return YapDigiDPSLabelTypes.F18;
                case YapLabelTypes.UsedByDate:
                    return YapDigiDPSLabelTypes.F19;
                case YapLabelTypes.Purchaser:
                    return YapDigiDPSLabelTypes.F20;
                case YapLabelTypes.CenterName:
                    return YapDigiDPSLabelTypes.F21;
                case YapLabelTypes.GroupCode:
                    return YapDigiDPSLabelTypes.F22;
                case YapLabelTypes.Age:
                    return YapDigiDPSLabelTypes.F23;
                case YapLabelTypes.ClassName:
                    return YapDigiDPSLabelTypes.F24;
                case YapLabelTypes.StoresNumber:
                    return YapDigiDPSLabelTypes.F25;
                case YapLabelTypes.OriginRegion:
                    return YapDigiDPSLabelTypes.F26;
                case YapLabelTypes.SecondManufacturersInfo:
                    return YapDigiDPSLabelTypes.F27;
                case YapLabelTypes.PackingInterval:
                    return YapDigiDPSLabelTypes.F28;
                case YapLabelTypes.Consumption:
                    return YapDigiDPSLabelTypes.F29;
                case YapLabelTypes.ClientCode:
                    return YapDigiDPSLabelTypes.F30;
                case YapLabelTypes.ClientName:
                    return YapDigiDPSLabelTypes.F31;
                case YapLabelTypes.Supplier:
                    return YapDigiDPSLabelTypes.F32;
                case YapLabelTypes.InformantTel:
                    return YapDigiDPSLabelTypes.F33;
                case YapLabelTypes.SaturatedFattyAcid:
                    return YapDigiDPSLabelTypes.F34;
                case YapLabelTypes.Thawing:
                    return YapDigiDPSLabelTypes.F35;
                case YapLabelTypes.ContentsWeight:
                    return YapDigiDPSLabelTypes.F36;
                case YapLabelTypes.MethodDelivery:
                    return YapDigiDPSLabelTypes.F37;
                case YapLabelTypes.ProducedArea:
                    return YapDigiDPSLabelTypes.F38;
                case YapLabelTypes.ProductionDate:
                    return YapDigiDPSLabelTypes.F39;
                case YapLabelTypes.ExpirationDate:
                    return YapDigiDPSLabelTypes.F40;
                case YapLabelTypes.ShelfLife:
                    return YapDigiDPSLabelTypes.F41;
                case YapLabelTypes.ProductionTime:
                    return YapDigiDPSLabelTypes.F42;
                case YapLabelTypes.VatRegistrationNumber:
                    return YapDigiDPSLabelTypes.F43;
                case YapLabelTypes.Address:
                    return YapDigiDPSLabelTypes.F44;
                case YapLabelTypes.Salt:
                    return YapDigiDPSLabelTypes.F45;
                case YapLabelTypes.ProtectInstructions:
                    return YapDigiDPSLabelTypes.F46;
                case YapLabelTypes.Mart:
                    return YapDigiDPSLabelTypes.F47;
                case YapLabelTypes.ProductPrice:
                    return YapDigiDPSLabelTypes.F48;
                case YapLabelTypes.TotalPrice:
                    return YapDigiDPSLabelTypes.F49;
                case YapLabelTypes.ProductPriceUnit:
                    return YapDigiDPSLabelTypes.F50;
                default:
                    return YapDigiDPSLabelTypes.F1;
            }
        }

        /// <summary>
        /// DPS barcode layout of a common format and the side of its variable part (RightSide
        /// picks the weight layouts, anything else the price layouts). None gives NonBarcode and
        /// an unlisted format the scale's Default.
        /// </summary>
        protected YapDigiDPSBarcodeFormatTypes GetBarcodeFormatType(YapBarcodeFormatTypes barcodeFormat, YapBarcodeRightSideTypes barcodeRightSide)
        {
            // None is checked before the side, so it gives NonBarcode whichever side is set.
            if (barcodeFormat == YapBarcodeFormatTypes.None)
            {
                return YapDigiDPSBarcodeFormatTypes.NonBarcode;
            }
            // Weight layouts; a format missing from this list, such as Jan13, UpcEJan or Ean13,
            // falls through to the price switch below even with RightSide.
            if (barcodeRightSide == YapBarcodeRightSideTypes.RightSide)
            {
                switch (barcodeFormat)
                {
                    case YapBarcodeFormatTypes.Jan8AddOn2:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CC_WWWWWWWW_CD;
                    case YapBarcodeFormatTypes.Jan8AddOn5:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.UpcE:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WCD_WWWWW_CD;
                    case YapBarcodeFormatTypes.UpcEAdd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.Jan8:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_WWWW_CD;
                    case YapBarcodeFormatTypes.Itf:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WCD_WWWW_CD;
                    case YapBarcodeFormatTypes.UpcAStandard:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WWWWW_CD;
                    case YapBarcodeFormatTypes.UpcEJan8Price:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_WWWW_CD;
                    case YapBarcodeFormatTypes.Ean8:
                        return YapDigiDPSBarcodeFormatTypes.F2_CC_WWWW_CD;
                    case YapBarcodeFormatTypes.Code128:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WCD_WWWWW_CD;
                    case YapBarcodeFormatTypes.UpcA:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.UpcEPrice:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WCD_WWWW_CD;
                    case YapBarcodeFormatTypes.UpcAPrice:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WWWWW_CD;
                }
            }
            // Price layouts, and also the fallback for RightSide formats with no weight layout:
            // Ean13 with RightSide gives F1F2_CCCCCCCCCC_CD.
            switch (barcodeFormat)
            {
                    case YapBarcodeFormatTypes.Jan8AddOn2:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CC_PPPPPPPP_CD;
                    case YapBarcodeFormatTypes.Jan8AddOn5:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCC_PPPPPPP_CD;
                    case YapBarcodeFormatTypes.UpcE:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PCD_PPPPP_CD;
                    case YapBarcodeFormatTypes.UpcEAdd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PPPPPP_CD;
                    case YapBarcodeFormatTypes.Jan8:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_PPPP_CD;
                    case YapBarcodeFormatTypes.Jan13:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_CD;
                    case YapBarcodeFormatTypes.UpcEJan:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.UpcAStandard:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PPPPP_CD;
                    case YapBarcodeFormatTypes.UpcEJan8Price:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD;
                    case YapBarcodeFormatTypes.Ean13:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD;
                    case YapBarcodeFormatTypes.Ean8:
                        return YapDigiDPSBarcodeFormatTypes.F2_CC_PPPP_CD;
                    case YapBarcodeFormatTypes.Code128:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PCD_PPPPP_CD;
                    case YapBarcodeFormatTypes.UpcA:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PPPPPP_CD;
                    case YapBarcodeFormatTypes.UpcEPrice:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.UpcAPrice:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PPPPP_CD;
                    case YapBarcodeFormatTypes.None:
                        return YapDigiDPSBarcodeFormatTypes.NonBarcode;
                default:
                    // Any format not listed gets the scale's Default layout (29), not NonBarcode.
                    return YapDigiDPSBarcodeFormatTypes.Default;
            }
        }

        /// <summary>
        /// DPS quantity symbol of a common one. Unlisted symbols give KG, as the decode job reads
        /// unknown codes as Kg.
        /// </summary>
        protected YapDigiDPSQuantitySymbolTypes GetQuantitySymbolType(YapQuantitySymbolTypes quantitySymbol)
        {
            // Each listed symbol has a direct counterpart; every other symbol is sent as KG.
            switch (quantitySymbol)
            {
                case YapQuantitySymbolTypes.For:
                    return YapDigiDPSQuantitySymbolTypes.FOR;
                case YapQuantitySymbolTypes.G:
                    return YapDigiDPSQuantitySymbolTypes.G;
                case YapQuantitySymbolTypes.Lb:
                    return YapDigiDPSQuantitySymbolTypes.LB;
                case YapQuantitySymbolTypes.Meter:
                    return YapDigiDPSQuantitySymbolTypes.Meter;
                case YapQuantitySymbolTypes.None:
                    return YapDigiDPSQuantitySymbolTypes.NoSymbol;
                case YapQuantitySymbolTypes.Oz:
                    return YapDigiDPSQuantitySymbolTypes.OZ;
                case YapQuantitySymbolTypes.Pcs:
                    return YapDigiDPSQuantitySymbolTypes.PCS;
                default:
                    return YapDigiDPSQuantitySymbolTypes.KG;
            }
        }

        /// <summary>
        /// The scale knows one preset status, a PLU key.
        /// </summary>
        protected YapDigiDPSPresetStatusTypes GetPresetStatusType(YapPresetStatusTypes presetStatus)
        {
            return YapDigiDPSPresetStatusTypes.PLUKey;
        }

        protected YapDigiDPSAngleTypes GetAngleType(YapAngleTypes angle)
        {
            // Angle0 and any unlisted value give Angle0, matching the position switch above, which
            // also treats them as unrotated.
            switch (angle)
            {
                case YapAngleTypes.Angle90:
                    return YapDigiDPSAngleTypes.Angle90;
                case YapAngleTypes.Angle180:
                    return YapDigiDPSAngleTypes.Angle180;
                case YapAngleTypes.Angle270:
                    return YapDigiDPSAngleTypes.Angle270;
                default:
                    return YapDigiDPSAngleTypes.Angle0;
            }
        }

        /// <summary>
        /// Normal is not printed; every other status is printed.
        /// </summary>
        protected YapDigiDPSStatusTypes GetStatusType(YapStatusTypes status)
        {
            // Only Normal suppresses printing; this decides whether numeric fields get a font code
            // and frames a thickness.
            switch (status)
            {
                case YapStatusTypes.Normal:
                    return YapDigiDPSStatusTypes.NoPrint;
                default:
                    return YapDigiDPSStatusTypes.Print;
            }
        }
        #endregion

        #region Private Methods
        private static bool IsFrame(YapFieldNames fieldname)
        {
            // Relies on Frame1 to Frame10 being consecutive in YapFieldNames; any name whose value
            // lies between them also counts as a frame.
            return fieldname >= YapFieldNames.Frame1 && fieldname <= YapFieldNames.Frame10;
        }

        private void WriteSize(YapDigiPrintFormatField printFormatField, byte[] data)
        {
            // Width uses the horizontal density and height the vertical one: Width 20 at 8 dots
            // gives 160 at bytes 8-11.
            WriteInt(data, 8, (int)System.Math.Round(printFormatField.Width * Device.DotsHorizontal));
            WriteInt(data, 12, (int)System.Math.Round(printFormatField.Height * Device.DotsVertical));
        }

        private void WriteInt(byte[] data, int offset, int value)
        {
            // Takes the first four bytes IntToHexBigEndian returns for length 4; a shorter array
            // would make Array.Copy throw.
            byte[] bytes = IntToHexBigEndian(value, 4);
            System.Array.Copy(bytes, 0, data, offset, 4);
        }
        #endregion
    }
}
