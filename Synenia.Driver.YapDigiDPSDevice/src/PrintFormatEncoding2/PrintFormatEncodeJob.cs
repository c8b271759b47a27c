/*
 * Serializes one print-format field into a single pipe-delimited record in the device's character
 * encoding. The stream overload of ProcessJob builds the record column by column. It scales
 * coordinates to device dots and decides from the field type what each column holds, then writes
 * the record as one line. The string overload runs the stream overload against a MemoryStream,
 * reads the line back and appends it to a caller-supplied string. Every column, the last included,
 * ends with '|', and columns that do not apply to a field type are left empty.
 */
namespace PrintFormatEncoding2
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
    using System.IO;
    using System.Text;

    internal sealed class PrintFormatEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public PrintFormatEncodeJob(YapDigiAbstractDevice device) :  base(device) { }
        
        /// <summary>
        /// Round-trips through a MemoryStream, so the text is encoded and decoded with the same
        /// device code page before it is appended as a string.
        /// </summary>
        public override void ProcessJob (YapDigiAbstractFile CustomFile, ref string BufferData)
        {
            var memoryStream = new MemoryStream();
            this.ProcessJob(CustomFile, memoryStream);

            // Writing left the position at the end of the stream, where ReadToEnd would return
            // nothing, so the stream must be rewound first.
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader streamREader = new StreamReader(memoryStream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            // BufferData is appended to, not replaced. TrimEnd strips only the line break that
            // WriteLine added, so the appended record still ends with its final '|'.
            BufferData += streamREader.ReadToEnd().TrimEnd('\r', '\n');
            memoryStream.Close();
        }

        /// <summary>
        /// Builds 15 columns in a fixed order: field id, x, y, width, height, a type-dependent size
        /// or mode column, space left, space right, angle, timer, digit count, an always-empty
        /// column, a USB/UPC-E column, a flag column for some horizontal barcodes, and a letter
        /// size.
        /// </summary>
        public override void ProcessJob (YapDigiAbstractFile CustomFile, Stream CustomStream)
        {
            // CustomFile must be a YapDigiPrintFormatField. With 'as', any other type yields null,
            // and the first member access below throws NullReferenceException.
            var _obj = CustomFile as Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField;

            // Position and size are multiplied by the device's horizontal or vertical dot factor,
            // and the int cast truncates toward zero. For example, X = 10.9 with DotsHorizontal =
            // 8 gives 87.2, which is written as 87.
            string buffer = string.Empty;

            // field_id
            buffer += (int)GetFieldName(_obj.Fieldname) + "|";
            // x
            buffer += (int)(_obj.X * base.Device.DotsHorizontal) + "|";
            // y
            buffer += (int)(_obj.Y * base.Device.DotsVertical) + "|";

            // width
            switch (_obj.Fieldname)
            {
                // usb variable
                case YapFieldNames.USB_VARIABLE:
                    // USB variable fields leave the width column empty but still emit its
                    // separator, so later columns keep their positions.
                    buffer += "|";
                    break;
                default:
                    buffer += (int)(_obj.Width * base.Device.DotsHorizontal) + "|";
                    break;
            }
            // height
            switch (_obj.Fieldname)
            {
                // i2of5 horizontal
                case YapFieldNames.I2OF5_H:
                // ean13 horizontal
                case YapFieldNames.EAN13_H:
                // ean8 horizontal
                case YapFieldNames.EAN8_H:
                // i25f5 horizontal
                case YapFieldNames.I25F5_H:
                    // These four horizontal barcodes always send height 1, whatever Height holds.
                    buffer += "1|";
                    break;
                default:
                    buffer += (int)(_obj.Height * base.Device.DotsVertical) + "|";
                    break;
            }

            // font/fonta
            switch (_obj.Fieldname)
            {
                // static text variable
                case YapFieldNames.CONST_TEXT:
                // date variable
                case YapFieldNames.DATE:
                // time variable
                case YapFieldNames.TIME:
                // etc variable
                case YapFieldNames.FILED_NUMBERING:
                // step thru variable
                case YapFieldNames.STEP_THRU:
                // i2of5 horizontal
                case YapFieldNames.I2OF5_H:
                // code128 horizontal
                case YapFieldNames.CODE_128_H:
                // ean13 horizontal
                case YapFieldNames.EAN13_H:
                // code93 horizontal
                case YapFieldNames.CODE_93_H:
                // calc variable
                case YapFieldNames.CALC:
                // ean8 horizontal
                case YapFieldNames.EAN8_H:
                // lot variable
                case YapFieldNames.LOT_TEXT:
                // sn variable
                case YapFieldNames.SERIAL_NUMBER:
                // description variable
                case YapFieldNames.DESCRIPTION:
                // dig sum variable
                case YapFieldNames.DIGIT_SUM:
                // date variable hex
                case YapFieldNames.DATE_HEX:
                // sn variable hex
                case YapFieldNames.SERIAL_NUMBER_HEX:
                // date hex
                case YapFieldNames.FIXED_DATE_HEX:
                // user text
                case YapFieldNames.USER_TEXT:
                // i25f5 horizontal
                case YapFieldNames.I25F5_H:
                    // This column's meaning depends on the field type. Text-like fields get
                    // GetFontSize as an integer. Two-dimensional codes, unicode text and bit
                    // images get the GetLetter2Size string. One-dimensional barcodes get a
                    // character set code from Status, bit-image intensity gets a flag, and shapes
                    // get the frame thickness. Any other type leaves it empty.
                    buffer += (int)GetFontSize(_obj.CharacterSize) + "|";
                    break;
                // qr code
                case YapFieldNames.QR_CODE:
                // 2d code
                case YapFieldNames.CODE_2D:
                // unicode text
                case YapFieldNames.UNICODE_TEXT:
                // bit image
                case YapFieldNames.BIT_IMAGE:
                // matrix 2d code
                case YapFieldNames.MATRIX_2D_CODE:
                // matrix 2d unicode text
                case YapFieldNames.MATRIX_2D_UNICODE_TEXT:
                // pdf 417
                case YapFieldNames.PDF_417:
                // ups maxi code
                case YapFieldNames.UPS_MAXI_CODE:
                // aztec code
                case YapFieldNames.AZTEC:
                // korea post
                case YapFieldNames.KOREA_POST:
                // user text hex
                case YapFieldNames.USER_TEXT_HEX:
                // calc hex
                case YapFieldNames.CALC_HEX:
                // step thru hex
                case YapFieldNames.STEP_THRU_HEX:
                // micro qr code
                case YapFieldNames.MICRO_QR_CODE:
                    // No int cast here, so the column holds whatever string GetLetter2Size
                    // returns.
                    buffer += GetLetter2Size (_obj.CharacterSize) + "|";
                    break;
                // i2of5 variable
                case YapFieldNames.I2OF5_V:
                // i25f5 variable
                case YapFieldNames.I25F5_V:
                // i25f hex
                case YapFieldNames.I25F_HEX:
                // code128 variable
                case YapFieldNames.CODE_128_V:
                // code93 variable
                case YapFieldNames.CODE_93_V:
                // code39 variable
                case YapFieldNames.CODE_39_V:
                // code39 horizontal
                case YapFieldNames.CODE_39_H:
                // nw7 variable
                case YapFieldNames.NW7_V:
                // nw7 horizontal
                case YapFieldNames.NW7_H:
                // ean8 variable
                case YapFieldNames.EAN8_V:
                // ean13 variable
                case YapFieldNames.EAN13_V:
                // msi variable
                case YapFieldNames.MSI_V:
                // msi horizontal
                case YapFieldNames.MSI_H:
                // upc-a variable
                case YapFieldNames.UPC_A_V:
                // upc-a horizontal
                case YapFieldNames.UPC_A_H:
                // itf14 variable
                case YapFieldNames.ITF_14_V:
                // itf14 horizontal
                case YapFieldNames.ITF_14_H:
                // pharmacode variable
                case YapFieldNames.PHARMACODE_V:
                // pharmacode horizontal
                case YapFieldNames.PHARMACODE_H:
                // codablock f variable
                case YapFieldNames.CODABLOCK_F_V:
                // codablock f horizontal
                case YapFieldNames.CODABLOCK_F_H:
                // gs1-128 variable
                case YapFieldNames.GS1_128_V:
                // gs1-128 horizontal
                case YapFieldNames.GS1_128_H:
                // gs1 databar variable
                case YapFieldNames.GS1_DATABAR_V:
                // gs1 databar horizontal
                case YapFieldNames.GS1_DATABAR_H:
                // code11
                case YapFieldNames.CODE_11:
                // upc-e0 variable
                case YapFieldNames.UPC_E0_V:
                // upc-e0 horizontal
                case YapFieldNames.UPC_E0_H:
                // upc-e1 variable
                case YapFieldNames.UPC_E1_V:
                // upc-e1 horizontal
                case YapFieldNames.UPC_E1_H:
                    // The character set code comes from Status: 1 for plain ASCII, 2 for any of
                    // the three Chinese sets and 3 for Shift-JIS. Any other status leaves the
                    // column empty.
                    switch (_obj.Status)
                    {
                        case YapStatusTypes.NORMAL_ASCII:
                            buffer += "1" + "|";
                            break;
                        case YapStatusTypes.CHINESE_BIG_CHARACTER:
                        case YapStatusTypes.CHINESE_SIMPLIFIED_CHARACTER:
                        case YapStatusTypes.CHINESE_TRADITIONAL_CHARACTER:
                            buffer += "2" + "|";
                            break;
                        case YapStatusTypes.JAPANESE_SHIFT_JIS:
                            buffer += "3" + "|";
                            break;
                        default:
                            buffer += "|";
                            break;
                    }
                    break;
                // bit image intensity
                case YapFieldNames.BIT_IMAGE_INTENSITY:
                // bit image intensity ext
                case YapFieldNames.BIT_IMAGE_INTENSITY_EXT:
                    // Any status other than NORMAL writes 1, and NORMAL leaves the column empty.
                    if (_obj.Status != YapStatusTypes.NORMAL)
                    {
                        buffer += "1" + "|";
                    }
                    else
                    {
                        buffer += "|";
                    }
                    break;

                // static box
                case YapFieldNames.BOX:
                // rectangle corners
                case YapFieldNames.RECTANGLE_CORNERS:
                // rectangle rounded corners 00
                case YapFieldNames.RECTANGLE_ROUNDED_CORNERS_00:
                // circle 00
                case YapFieldNames.CIRCLE_00:
                // oval 00
                case YapFieldNames.OVAL_00:
                // ellipse 00
                case YapFieldNames.ELLIPSE_00:
                // rectange rounded corners 01
                case YapFieldNames.RECTANGLE_ROUNDED_CORNERS_01:
                // circle 01
                case YapFieldNames.CIRCLE_01:
                // oval 01
                case YapFieldNames.OVAL_01:
                // ellipse 01
                case YapFieldNames.ELLIPSE_01:
                    // Shapes put the frame thickness in this column instead of a font size.
                    buffer += _obj.ThicknessFrame + "|";
                    break;
                default:
                    buffer += "|";
                    break;
            }

            // space_left
            buffer += "|";

            // space_right
            buffer += "|";

            // angle
            buffer += (int)GetAngleType (_obj.Angle) + "|";

            // timer
            buffer += "|";

            // number digits
            switch (_obj.Fieldname)
            {
                // static text variable
                case YapFieldNames.CONST_TEXT:
                // date variable
                case YapFieldNames.DATE:
                // time variable
                case YapFieldNames.TIME:
                // etc variable
                case YapFieldNames.FILED_NUMBERING:
                // step thru variable
                case YapFieldNames.STEP_THRU:
                // calc variable
                case YapFieldNames.CALC:
                // lot variable
                case YapFieldNames.LOT_TEXT:
                // sn variable
                case YapFieldNames.SERIAL_NUMBER:
                // description variable
                case YapFieldNames.DESCRIPTION:
                // dig sum variable
                case YapFieldNames.DIGIT_SUM:
                // date variable hex
                case YapFieldNames.DATE_HEX:
                // sn variable hex
                case YapFieldNames.SERIAL_NUMBER_HEX:
                // date hex
                case YapFieldNames.FIXED_DATE_HEX:
                // user text
                case YapFieldNames.USER_TEXT:
                    // Only text-like fields send a digit count here. Barcodes leave it empty,
                    // although NumberDigits still drives the horizontal-barcode flag further down.
                    buffer += _obj.NumberDigits + "|";
                    break;
                default:
                    buffer += "|";
                    break;
            }

            // This column is always empty. Removing it would shift every following column.
            buffer += "|";
            switch (_obj.Fieldname)
            {
                // usb variable
                case YapFieldNames.USB_VARIABLE:
                    // USB variable fields send 1 in this column.
                    buffer += "1|";
                    break;
                // upce variable
                case YapFieldNames.UPC_E0_V:
                // upce horizontal
                case YapFieldNames.UPC_E0_H:
                // upce1 variable
                case YapFieldNames.UPC_E1_V:
                // upce1 horizontal
                case YapFieldNames.UPC_E1_H:
                    // The cast and subtraction happen before the string concatenation because + is
                    // evaluated left to right. The column therefore holds the field id minus 107
                    // as a number; an id of 108 would give 1.
                    buffer += (int)GetFieldName (_obj.Fieldname) - 107 + "|";
                    break;
                default:
                    buffer += "|";
                    break;
            }
                

            switch (_obj.Fieldname)
            {
                // 1i2of5 horizontal
                case YapFieldNames.I2OF5_H:
                // 1ean13 horizontal
                case YapFieldNames.EAN13_H:
                // 1ean8 horizontal
                case YapFieldNames.EAN8_H:
                // 1i25f5 horizontal
                case YapFieldNames.I25F5_H:
                    // For these four horizontal barcodes, the flag is 1 when NumberDigits exceeds
                    // 3 (4 gives 1, 3 gives 0). Code 128 and Code 93 horizontal always send 1, and
                    // every other type leaves the column empty.
                    if (_obj.NumberDigits > 3)
                    {
                        buffer += "1" + "|";
                    }
                    else
                    {
                        buffer += "0" + "|";
                    }
                    break;
                // 1code128 horizontal
                case YapFieldNames.CODE_128_H:
                // 1code93 horizontal
                case YapFieldNames.CODE_93_H:
                    buffer += "1" + "|";
                    break;
                default:
                    buffer += "|";
                    break;
            }

            // Every field type ends with the GetLetter1Size column, so the record always finishes
            // with '|'.
            buffer += GetLetter1Size(_obj.CharacterSize) + "|";

            // The writer uses the device code page, which matches the reader in the string
            // overload so the text decodes as it was encoded.
            var streamWriter = new StreamWriter(CustomStream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            // WriteLine appends a line terminator after the record, and the string overload trims
            // it again.
            streamWriter.WriteLine(buffer);
            // Flushing pushes the buffered text into CustomStream; without it, a later read could
            // see an incomplete or empty record. The writer is not disposed, because disposing it
            // would also close CustomStream before the string overload can rewind and read it.
            streamWriter.Flush();
        }
    }
}
