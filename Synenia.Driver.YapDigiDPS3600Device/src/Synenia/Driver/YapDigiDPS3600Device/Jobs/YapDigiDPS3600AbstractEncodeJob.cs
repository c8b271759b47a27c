/*
 * Turns label print-format fields into fixed 10-byte binary records for the DPS 3600 scale, and
 * returns the base class's stream-based encoding as a byte array or as a string. Both ProcessJob
 * overrides run the stream-writing ProcessJob overload and then convert what it wrote in the
 * MemoryStream. PrintFormatFieldToBytes picks a header encoder by field name and pairs it with
 * SetXAndYPrintFormatField. Those helpers write into one shared buffer at index i and each one
 * advances i, so the order of the calls fixes the byte layout. Sizes and positions are scaled by
 * Device.DotsHorizontal and Device.DotsVertical, and the Get* methods translate generic enum
 * values into DPS 3600 codes.
 */
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS3600Device.Enums;
using YapDigiDPS3600LabelTypes = Synenia.Driver.YapDigiDPSDevice.Enums.YapDigiDPSLabelTypes;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDrivingHandle;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDrivingHandle.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDrivingScript;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;

namespace Synenia.Driver.YapDigiDPS3600Device.Jobs
{
    /// <summary>
    /// Digi DPS 3600 abstract encode job.
    /// </summary>
    internal abstract class YapDigiDPS3600AbstractEncodeJob:YapDigiDPSAbstractEncodeJob
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiDPS3600AbstractEncodeJob"/> class.
        /// </summary>
        /// <param name="device">Device.</param>
        protected YapDigiDPS3600AbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region YapDigiDPSAbstractEncodeJob

        /// <summary>
        /// Byte-array form of the job: whatever the stream overload writes becomes the new buffer,
        /// replacing the caller's array rather than filling it.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The stream only collects output here; ToArray copies its whole contents, whatever
            // the current Position is.
            var memoryStream = new MemoryStream();
            ProcessJob(supportedFile, memoryStream);
            // The ref index i is never read or changed, so callers must not expect it to point
            // past the written data.
            buffer = memoryStream.ToArray();
            memoryStream.Close();
        }

        /// <summary>
        /// String form of the job: the encoded bytes are decoded with the job's CharacterEncoding
        /// and returned through dataString.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            var memoryStream = new MemoryStream();
            ProcessJob(supportedFile, memoryStream);
            // Writing leaves Position at the end of the stream, so without this rewind ReadToEnd
            // would return an empty string.
            memoryStream.Position = 0;
            var reader = new StreamReader(memoryStream, CharacterEncoding);
            dataString = reader.ReadToEnd();
            // Closing the MemoryStream after the read also makes the StreamReader unusable, which
            // is fine because the reader is not used again.
            memoryStream.Close();
        }

        /// <summary>
        /// Maps a generic font size to the DPS 3600 font size code; EncodeTextField writes the
        /// result as a 2-byte value.
        /// </summary>
        protected YapDigiDPS3600FontSizeTypes GetFontSize(YapFontSizeTypes fontSize)
        {
            switch (fontSize)
            {
                case YapFontSizeTypes.S1:
                    return YapDigiDPS3600FontSizeTypes.S1;
                case YapFontSizeTypes.S2:
                    return YapDigiDPS3600FontSizeTypes.S2;
                case YapFontSizeTypes.S3:
                    return YapDigiDPS3600FontSizeTypes.S3;
                case YapFontSizeTypes.S4:
                    return YapDigiDPS3600FontSizeTypes.S4;
                case YapFontSizeTypes.S5:
                    return YapDigiDPS3600FontSizeTypes.S5;
                case YapFontSizeTypes.M1:
                    return YapDigiDPS3600FontSizeTypes.M1;
                case YapFontSizeTypes.M2:
                    return YapDigiDPS3600FontSizeTypes.M2;
                case YapFontSizeTypes.M3:
                    return YapDigiDPS3600FontSizeTypes.M3;
                case YapFontSizeTypes.M4:
                    return YapDigiDPS3600FontSizeTypes.M4;
                case YapFontSizeTypes.M5:
                    return YapDigiDPS3600FontSizeTypes.M4;
            }
            // Any size without a case, including values added to YapFontSizeTypes later, falls
            // back to S1 and raises no error.
            return YapDigiDPS3600FontSizeTypes.S1;
        }

        /// <summary>
        /// Maps a generic label type to the DPS label type enum, which the alias at the top names
        /// YapDigiDPS3600LabelTypes.
        /// </summary>
        protected YapDigiDPS3600LabelTypes GetLabelType(YapLabelTypes labelType)
        {
            switch (labelType)
            {
                case YapLabelTypes.T1:
                    return YapDigiDPS3600LabelTypes.T1;
                case YapLabelTypes.T2:
                    return YapDigiDPS3600LabelTypes.T2;
                case YapLabelTypes.T3:
                    return YapDigiDPS3600LabelTypes.T3;
                case YapLabelTypes.T4:
                    return YapDigiDPS3600LabelTypes.T4;
                case YapLabelTypes.T5:
                    return YapDigiDPS3600LabelTypes.T5;
                case YapLabelTypes.T6:
                    return YapDigiDPS3600LabelTypes.T6;
                case YapLabelTypes.T7:
                    return YapDigiDPS3600LabelTypes.T7;
                case YapLabelTypes.T8:
                    return YapDigiDPS3600LabelTypes.T8;
                case YapLabelTypes.T9:
                    return YapDigiDPS3600LabelTypes.T9;
                case YapLabelTypes.T10:
                    return YapDigiDPS3600LabelTypes.T10;
                case YapLabelTypes.T11:
                    return YapDigiDPS3600LabelTypes.T11;
                case YapLabelTypes.T12:
                    return YapDigiDPS3600LabelTypes.T12;
                case YapLabelTypes.S:
                    return YapDigiDPS3600LabelTypes.S;
                case YapLabelTypes.A:
                    return YapDigiDPS3600LabelTypes.A;
                case YapLabelTypes.B:
                    return YapDigiDPS3600LabelTypes.B;
                case YapLabelTypes.C:
                    return YapDigiDPS3600LabelTypes.C;
                case YapLabelTypes.F1:
                    return YapDigiDPS3600LabelTypes.F1;
                case YapLabelTypes.F2:
                    return YapDigiDPS3600LabelTypes.F2;
                case YapLabelTypes.F3:
                    return YapDigiDPS3600LabelTypes.F3;
                case YapLabelTypes.F4:
                    return YapDigiDPS3600LabelTypes.F4;
                case YapLabelTypes.F5:
                    return YapDigiDPS3600LabelTypes.F5;
                case YapLabelTypes.F6:
                    return YapDigiDPS3600LabelTypes.F6;
                case YapLabelTypes.F7:
                    return YapDigiDPS3600LabelTypes.F7;
                case YapLabelTypes.F8:
                    return YapDigiDPS3600LabelTypes.F8;
                case YapLabelTypes.F9:
                    return YapDigiDPS3600LabelTypes.F9;
                case YapLabelTypes.F10:
                    return YapDigiDPS3600LabelTypes.F10;
                case YapLabelTypes.F11:
                    return YapDigiDPS3600LabelTypes.F11;
                case YapLabelTypes.F12:
                    return YapDigiDPS3600LabelTypes.F12;
                case YapLabelTypes.F13:
                    return YapDigiDPS3600LabelTypes.F13;
                case YapLabelTypes.F14:
                    return YapDigiDPS3600LabelTypes.F14;
                case YapLabelTypes.F15:
                    return YapDigiDPS3600LabelTypes.F15;
                case YapLabelTypes.F16:
                    return YapDigiDPS3600LabelTypes.F16;
                case YapLabelTypes.F17:
                    return YapDigiDPS3600LabelTypes.F17;
                case YapLabelTypes.F18:
                    return YapDigiDPS3600LabelTypes.F18;
                case YapLabelTypes.F19:
                    return YapDigiDPS3600LabelTypes.F19;
                case YapLabelTypes.F20:
                    return YapDigiDPS3600LabelTypes.F20;
                case YapLabelTypes.F21:
                    return YapDigiDPS3600LabelTypes.F21;
                case YapLabelTypes.F22:
                    return YapDigiDPS3600LabelTypes.F22;
                case YapLabelTypes.F23:
                    return YapDigiDPS3600LabelTypes.F23;
                case YapLabelTypes.F24:
                    return YapDigiDPS3600LabelTypes.F24;
                case YapLabelTypes.F25:
                    return YapDigiDPS3600LabelTypes.F25;
                case YapLabelTypes.F26:
                    return YapDigiDPS3600LabelTypes.F26;
                case YapLabelTypes.F27:
                    return YapDigiDPS3600LabelTypes.F27;
                case YapLabelTypes.F28:
                    return YapDigiDPS3600LabelTypes.F28;
                case YapLabelTypes.F29:
                    return YapDigiDPS3600LabelTypes.F29;
                case YapLabelTypes.F30:
                    return YapDigiDPS3600LabelTypes.F30;
                case YapLabelTypes.F31:
                    return YapDigiDPS3600LabelTypes.F31;
                case YapLabelTypes.F32:
                    return YapDigiDPS3600LabelTypes.F32;
                case YapLabelTypes.F33:
                    return YapDigiDPS3600LabelTypes.F33;
                case YapLabelTypes.F34:
                    return YapDigiDPS3600LabelTypes.F34;
                case YapLabelTypes.F35:
                    return YapDigiDPS3600LabelTypes.F35;
                case YapLabelTypes.F36:
                    return YapDigiDPS3600LabelTypes.F36;
                case YapLabelTypes.F37:
                    return YapDigiDPS3600LabelTypes.F37;
                case YapLabelTypes.F38:
                    return YapDigiDPS3600LabelTypes.F38;
                case YapLabelTypes.F39:
                    return YapDigiDPS3600LabelTypes.F39;
                case YapLabelTypes.F40:
                    return YapDigiDPS3600LabelTypes.F40;
                case YapLabelTypes.F41:
                    return YapDigiDPS3600LabelTypes.F41;
                case YapLabelTypes.F42:
                    return YapDigiDPS3600LabelTypes.F42;
                case YapLabelTypes.F43:
                    return YapDigiDPS3600LabelTypes.F43;
                case YapLabelTypes.F44:
                    return YapDigiDPS3600LabelTypes.F44;
                case YapLabelTypes.F45:
                    return YapDigiDPS3600LabelTypes.F45;
                case YapLabelTypes.F46:
                    return YapDigiDPS3600LabelTypes.F46;
                case YapLabelTypes.F47:
                    return YapDigiDPS3600LabelTypes.F47;
                case YapLabelTypes.F48:
                    return YapDigiDPS3600LabelTypes.F48;
                case YapLabelTypes.F49:
                    return YapDigiDPS3600LabelTypes.F49;
                case YapLabelTypes.F50:
                    return YapDigiDPS3600LabelTypes.F50;
            }
            // A label type without a case falls back to F1 and raises no error, so a new label
            // type added to YapLabelTypes will quietly print as F1 until it gets its own case.
            return YapDigiDPS3600LabelTypes.F1;
        }

        /// <summary>
        /// Builds the 10-byte record for one field: a header chosen by field name, plus 4 position
        /// bytes. Bytes a branch does not write stay zero, and a field name with no case returns
        /// ten zero bytes.
        /// </summary>
        protected byte[] PrintFormatFieldToBytes(YapDigiPrintFormatField printFormatField)
        {
            // The array starts zero-filled, and the encoders that skip bytes with i += 2 rely on
            // that. The largest layouts (barcode, frame, block) use exactly 10 bytes, so any
            // encoder that writes more would overflow this array.
            var data = new byte[10];
            int dataStartPosition = 0;
            var originalHeight = 0.0;
            // The clone takes any size update and the temporary Height change in the date branch,
            // so the caller's field is left unchanged.
            var newPrintFormatField = printFormatField.Clone();
            // The field size is recalculated from its text file only when RecordNumber is
            // positive; otherwise the clone keeps the stored dimensions.
            if (printFormatField.TextFile.RecordNumber > 0)
            {
                Device.UpadateFieldSize(newPrintFormatField, newPrintFormatField.TextFile);
            }
            switch (printFormatField.Fieldname)
            {
                // Barcode layout: 6 header bytes (angle, 0, height, width) followed by 4 position
                // bytes, all taken from the possibly resized clone.
                case YapFieldNames.N4_GS1_128:
                case YapFieldNames.N5_NW_7:  
                case YapFieldNames.N6_NW_7:
                case YapFieldNames.N9_ITF:
                    EncodeBarcodeField(newPrintFormatField, ref data, ref dataStartPosition);//bar code type
                    SetXAndYPrintFormatField(newPrintFormatField, ref data, ref dataStartPosition);
                    break;
                // Graphics layout: unlike the other branches, the position comes first (bytes 0 to
                // 3), then the far corner and thickness from EncodeFrameField (bytes 4 to 9).
                case YapFieldNames.G1_HORIZONTAL_LINE:
                case YapFieldNames.G2_VERTICAL_LINE:
                case YapFieldNames.G3_RECTANGLE_ELLIPSE:
                case YapFieldNames.G4_ROUNDED_RECTANGLE:
                case YapFieldNames.S1_NEW_DESIGN_DOT_GRAPHICS:
                case YapFieldNames.S2_UPSIDE_DOWN_DOT_GRAPHICS:
                case YapFieldNames.S3_EXPAND_DOT_GRAPHICS:
                case YapFieldNames.S4ARABIAN_DOT_GRAPHICS:   
                case YapFieldNames.S5_STAMP_DOT_GRAPHICS:
                case YapFieldNames.S6_NEW_DESIGN_WITH_TOBACCO_LOGO:
                    SetXAndYPrintFormatField(newPrintFormatField, ref data, ref dataStartPosition);
                    EncodeFrameField(newPrintFormatField, ref data, ref dataStartPosition);
                    break;
                // These 2D and Code 128 symbols read from the original field, not the clone, so a
                // size update from the text file does not affect their height or position. Layout
                // is 4 header bytes and 4 position bytes, and the last 2 bytes stay zero.
                case YapFieldNames.N2_CODE_128:
                case YapFieldNames.M1_DATAMATRIX_GS1_DATABAR_QR_CODE:
                case YapFieldNames.E3_DATAMATRIX: 
                case YapFieldNames.E5_QR_CODE:
                case YapFieldNames.E6_GS1_DATABAR:
                    EncodeHeightField(printFormatField, ref data, ref dataStartPosition);
                    SetXAndYPrintFormatField(printFormatField, ref data, ref dataStartPosition);
                    break;
                case YapFieldNames.V2_DATE:
                case YapFieldNames.V5_WEEK:
                case YapFieldNames.V3_RJUST_DATE:
                case YapFieldNames.Z2_YEAR_OF_SECOND_HALF_YEAR:
                case YapFieldNames.Z1_YEAR_OF_FIRST_HALF_YEAR:
                case YapFieldNames.V4_SHORT_DATE:
                case YapFieldNames.Q2_CASE_OF_WEEKDAY:
                case YapFieldNames.Q3_CASE_OF_SCALED_MONTH:
                case YapFieldNames.Q4_CASE_OF_MONTH:
                case YapFieldNames.Q1_CASE_OF_QUARTER:
                case YapFieldNames.Q5_CASE_OF_SHORT_MONTH:
                case YapFieldNames.K1_J1_SCALED_YEAR:
                case YapFieldNames.K2_J2_SCALED_YEAR:
                case YapFieldNames.K3_J3_SCALED_YEAR:
                case YapFieldNames.K4_J4_SCALED_YEAR:
                case YapFieldNames.K5_J5_SCALED_YEAR:
                case YapFieldNames.K6_J6_SCALED_YEAR:
                case YapFieldNames.K7_J7_SCALED_YEAR:
                case YapFieldNames.K8_J8_SCALED_YEAR:
                case YapFieldNames.K9_J9_SCALED_YEAR:
                case YapFieldNames.KA_JA_SCALED_YEAR:
                case YapFieldNames.KB_JB_SCALED_YEAR:
                case YapFieldNames.KC_JC_SCALED_YEAR:
                case YapFieldNames.J1_SCALED_DATE:
                case YapFieldNames.J2_SCALED_DATE:
                case YapFieldNames.J3_SCALED_AD_YEAR:
                case YapFieldNames.J4_SCALED_DAY_MONTH:
                case YapFieldNames.J5_SCALED_YEAR_MONTH:
                case YapFieldNames.J6_SCALED_DATE_MONTH:
                case YapFieldNames.J7_SCALED_MONTH_YEAR_DAY:
                case YapFieldNames.J:
                case YapFieldNames.JC:
                case YapFieldNames.JD:
                case YapFieldNames.JE:
                case YapFieldNames.JF:
                case YapFieldNames.JG:
                case YapFieldNames.JH:
                case YapFieldNames.JI:
                case YapFieldNames.JJ:
                case YapFieldNames.JK:
                case YapFieldNames.JL:
                case YapFieldNames.JM:
                case YapFieldNames.JN:
                case YapFieldNames.JO:
                case YapFieldNames.JP:
                case YapFieldNames.JQ:
                case YapFieldNames.JR:
                    // Height is zeroed for the encoding so that the rotated position cases in
                    // SetXAndYPrintFormatField add no height offset. For example, at 90 degrees X
                    // becomes X + 0 and Y becomes Y - 0, so only the +200 shift remains.
                    originalHeight = newPrintFormatField.Height;
                    newPrintFormatField.Height = 0;
                    EncodeStatusField(newPrintFormatField, ref data, ref dataStartPosition);//time type
                    SetXAndYPrintFormatField(newPrintFormatField, ref data, ref dataStartPosition);
                    // Height is restored so the clone holds its real size again after the encoders
                    // have read the zeroed value.
                    newPrintFormatField.Height = originalHeight;
                    break;
                  
                // Block layout: angle, 0, 1, 0, and a 2-byte width (6 bytes), then the position,
                // 10 bytes in total.
                case YapFieldNames.V1_RJUST_DATE:
                    EncodeBlockField(newPrintFormatField, ref data, ref dataStartPosition);
                    SetXAndYPrintFormatField(newPrintFormatField, ref data, ref dataStartPosition);
                    break;
                // Code 39 takes its header (angle and font size) from the clone but its position
                // from the original field, so a resize from the text file changes only the header.
                case YapFieldNames.N_CODE_39:
                    EncodeTextField(newPrintFormatField, ref data, ref dataStartPosition);
                    SetXAndYPrintFormatField(printFormatField, ref data, ref dataStartPosition);
                    break;
                // These text and data fields read only the original field, so the text-file size
                // update has no effect on them.
                case YapFieldNames.V1_FILE_DATA:
                case YapFieldNames.B1_FIXED_TEXT_DATA:
                case YapFieldNames.B2_FIXED_TEXT_DATA:
                case YapFieldNames.V3_FILE_DATA:
                case YapFieldNames.I2_DATA_COUNTER:
                case YapFieldNames.X1_GS1_128:
                    EncodeTextField(printFormatField, ref data, ref dataStartPosition);
                    SetXAndYPrintFormatField(printFormatField, ref data, ref dataStartPosition);
                    break;
                // Numeric and price fields use the text layout built from the clone: angle, 0,
                // font size or skipped bytes, then the position.
                case YapFieldNames.I1_INCREMENTAL_DATA:
                case YapFieldNames.O3_PLU_NUMBER:
                case YapFieldNames.O2_BASIC_PRICE:
                case YapFieldNames.O1_SELLING_PRICE:
                case YapFieldNames.O_TOTAL_NET_PRICE:
                case YapFieldNames.O4_QUANTITY:
                case YapFieldNames.O_SUBTOTAL:
                case YapFieldNames.O_SUBTOTAL_FOR_CANCEL:
                case YapFieldNames.O_GROUP_SUBTOTAL:
                case YapFieldNames.O_GROUP_SUBTOTAL_FOR_CANCEL:
                case YapFieldNames.O_GROUP_SUBTOTAL_FOR_CANCEL_EURO:
                case YapFieldNames.O_GROUP_SUBTOTAL_EURO:
                case YapFieldNames.O_SUBTOTAL_EURO:
                case YapFieldNames.O_SUBTOTAL_FOR_CANCEL_EURO:
                case YapFieldNames.O_TOTAL_FOR_CANCEL:
                case YapFieldNames.O_TOTAL_NET_PRICE_FOR_CANCEL:
                case YapFieldNames.O_TOTAL_NET_PRICE_FOR_CANCEL_EURO:
                case YapFieldNames.O_TOTAL_NET_PRICE_EURO:
                case YapFieldNames.O_TOTAL_FOR_CANCEL_EURO:
                    EncodeTextField(newPrintFormatField, ref data, ref dataStartPosition);
                    SetXAndYPrintFormatField(newPrintFormatField, ref data, ref dataStartPosition);
                    break;
                default:
                    break;
            }
            return data;
        }

        /// <summary>
        /// Writes 4 bytes at buffer[i]: the X position in dots, then the Y position in dots, 2
        /// bytes each, and advances i by 4. The rotation decides which size is added to or
        /// subtracted from the start point, and most cases shift Y by 200 dots.
        /// </summary>
        protected void SetXAndYPrintFormatField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            byte[] positionBytes;
            // GetAngleType is resolved once here; the switch below picks the rotation case from
            // it, and every rotation without its own case uses the unrotated layout.
            YapDigiDPSAngleTypes angleType = GetAngleType(printFormatField.Angle);
            switch (angleType)
            {
                // At 90 degrees the start point moves right by Height and up by Height. For
                // example, X=10, Y=30, Height=5 and 8 dots per unit give X=(15*8)=120 and
                // Y=(25*8)+200=400.
                case YapDigiDPSAngleTypes.ANGLE90DEGREE_VERTICAL_STARTPOINT:
                    positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.X + printFormatField.Height) * Device.DotsHorizontal), 2);
                    buffer[i++] = positionBytes[0];
                    buffer[i++] = positionBytes[1];
                    positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.Y - printFormatField.Height) * Device.DotsVertical) + 200, 2);
                    buffer[i++] = positionBytes[0];
                    buffer[i++] = positionBytes[1];
                    break;
                case YapDigiDPSAngleTypes.ANGLE270DEGREE_VERTICAL_STARTPOINT:
                    // At 270 degrees the offset depends on the field. The listed barcode,
                    // total-price and file-data fields move back by Width and Height with no
                    // 200-dot shift, and all other fields move forward and keep the shift.
                    switch (printFormatField.Fieldname)
                    {
                        case YapFieldNames.N4_GS1_128:
                        case YapFieldNames.N5_NW_7:
                        case YapFieldNames.N6_NW_7:
                        case YapFieldNames.O_TOTAL_NET_PRICE:
                        case YapFieldNames.V2_FILE_DATA:
                            // Both dimensions are subtracted here, so a field whose Width is
                            // larger than X gives a negative dot value before it is encoded.
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.X - printFormatField.Width) * Device.DotsHorizontal), 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.Y - printFormatField.Height) * Device.DotsVertical), 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            break;
                        default:
                            // Default 270-degree placement: both dimensions are added. For
                            // example, X=10, Width=4, Y=20, Height=3 and 8 dots per unit give 112
                            // and (23*8)+200=384.
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.X + printFormatField.Width) * Device.DotsHorizontal), 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.Y + printFormatField.Height) * Device.DotsVertical) + 200, 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            break;
                    }
                    break;
                // At 180 degrees X is left as it is and only Y moves, by the field's Width rather
                // than its Height. The listed fields move up and the others move down, and both
                // keep the 200-dot shift.
                case YapDigiDPSAngleTypes.ANGLE180DEGREE_VERTICAL_STARTPOINT:
                    switch (printFormatField.Fieldname)
                    {
                        case YapFieldNames.N4_GS1_128:
                        case YapFieldNames.N5_NW_7:
                        case YapFieldNames.N6_NW_7:
                        case YapFieldNames.O_TOTAL_NET_PRICE:
                        case YapFieldNames.V2_FILE_DATA:
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.X * Device.DotsHorizontal), 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.Y - printFormatField.Width) * Device.DotsVertical) + 200, 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            break;
                        default:
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.X * Device.DotsHorizontal), 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            positionBytes = EncodeHelper.IntToHexLittleEndian((int)((printFormatField.Y + printFormatField.Width) * Device.DotsVertical) + 200, 2);
                            buffer[i++] = positionBytes[0];
                            buffer[i++] = positionBytes[1];
                            break;
                    }
                    break;
                // Unrotated (and any unmatched angle) placement: X=10 and Y=5 at 8 dots per unit
                // give 80 and 40+200=240. Here the cast comes after adding 200 instead of before,
                // which gives the same integer for positive values.
                default:
                    positionBytes = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.X * Device.DotsHorizontal), 2);
                    buffer[i++] = positionBytes[0];
                    buffer[i++] = positionBytes[1];
                    positionBytes = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.Y * Device.DotsVertical + 200), 2);
                    buffer[i++] = positionBytes[0];
                    buffer[i++] = positionBytes[1];
                    break;
            }
        }

        /// <summary>
        /// Writes 6 bytes at buffer[i] and advances i by 6: the angle code, a zero byte, height in
        /// vertical dots, then width in horizontal dots, each size as 2 bytes.
        /// </summary>
        protected void EncodeBarcodeField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            buffer[i++] = (byte)GetAngleType(printFormatField.Angle);//angular destination
            // The zero byte pads the angle code out to two bytes; every header encoder below
            // writes the same pair.
            buffer[i++] = 0;
            // Height uses the vertical dot density while width uses the horizontal one, so
            // non-square printer resolutions scale each axis on its own.
            var newSize = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.Height * Device.DotsVertical), 2);
            buffer[i++] = newSize[0];
            buffer[i++] = newSize[1];
            newSize = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.Width * Device.DotsHorizontal), 2);
            buffer[i++] = newSize[0];
            buffer[i++] = newSize[1];
        }

        /// <summary>
        /// Writes 6 bytes: the angle code, 0, the constant pair 1 and 0, then the 2-byte width.
        /// Unlike EncodeBarcodeField, the width here is scaled by Device.DotsVertical.
        /// </summary>
        protected void EncodeBlockField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            buffer[i++] = (byte)GetAngleType(printFormatField.Angle);
            buffer[i++] = 0;
            buffer[i++] = 1;
            buffer[i++] = 0;
            var widthBytes = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.Width * Device.DotsVertical), 2);
            buffer[i++] = widthBytes[0];
            buffer[i++] = widthBytes[1];
        }

        /// <summary>
        /// Writes 4 bytes: the angle code, 0, and the 2-byte DPS 3600 font size from GetFontSize.
        /// The font size is written only when the field's status maps to ON.
        /// </summary>
        protected void EncodeTextField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            buffer[i++] = (byte)GetAngleType(printFormatField.Angle);
            buffer[i++] = 0;
            if (GetStatusType(printFormatField.Status) == YapDigiDPSStatusTypes.ON)
            {
                var newSize = EncodeHelper.IntToHexLittleEndian((int)GetFontSize(printFormatField.CharacterSize), 2);
                buffer[i++] = newSize[0];
                buffer[i++] = newSize[1];
            }
            else
            {
                // Skipping instead of writing keeps the next position bytes at offset 4. The
                // skipped pair keeps whatever the buffer already held, which is zero for the array
                // built in PrintFormatFieldToBytes.
                i += 2;//ignore font size;
            }
        }

        /// <summary>
        /// Writes 4 bytes: the angle code, 0, then the field height in vertical dots as 2 bytes.
        /// Width is not encoded for these symbols.
        /// </summary>
        protected void EncodeHeightField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            buffer[i++] = (byte)GetAngleType(printFormatField.Angle); //angular destination
            buffer[i++] = 0;
            var newSize = EncodeHelper.IntToHexLittleEndian((int)(printFormatField.Height * Device.DotsVertical), 2);
            buffer[i++] = newSize[0];
            buffer[i++] = newSize[1];

        }
        /// <summary>
        /// Writes 4 bytes: the angle code, 0, the mapped status code as a single byte, then a
        /// trailing 0. Height and width are not encoded here.
        /// </summary>
        protected void EncodeStatusField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            buffer[i++] = (byte)GetAngleType(printFormatField.Angle);
            buffer[i++] = 0;
            // The cast keeps only the low byte of the status enum value, so the status codes must
            // fit in one byte.
            buffer[i++] = (byte)GetStatusType(printFormatField.Status);
            buffer[i++] = 0;
        }

        /// <summary>
        /// Writes the far corner of the frame and its line thickness, 6 bytes in all. In
        /// PrintFormatFieldToBytes it comes after the start position, so the record holds both
        /// corners.
        /// </summary>
        protected void EncodeFrameField(YapDigiPrintFormatField printFormatField, ref byte[] buffer, ref int i)
        {
            // Far corner = start + size in each axis. X=10, Width=20 and 8 dots per unit give 240;
            // unlike the start position, Y gets no 200-dot shift here.
            var newSize = EncodeHelper.IntToHexLittleEndian(
                    (int)((printFormatField.X + printFormatField.Width) * Device.DotsHorizontal), 2);
            buffer[i++] = newSize[0];
            buffer[i++] = newSize[1];
            newSize = EncodeHelper.IntToHexLittleEndian(
                    (int)(((printFormatField.Y + printFormatField.Height) * Device.DotsVertical)), 2);
            buffer[i++] = newSize[0];
            buffer[i++] = newSize[1];

            // ThicknessFrame is written as it is, with no dot scaling, and only when the status
            // maps to ON.
            if (GetStatusType(printFormatField.Status) == YapDigiDPSStatusTypes.ON)
            {
                newSize = EncodeHelper.IntToHexLittleEndian(printFormatField.ThicknessFrame, 2);
                buffer[i++] = newSize[0];
                buffer[i++] = newSize[1];
            }
            else
            {
                // With the status not ON the thickness bytes are skipped, so in a fresh record
                // they read as zero and i still ends 6 bytes further on.
                i += 2;
            }
        }
        #endregion
    }
}
