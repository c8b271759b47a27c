/*
 * Provides the shared decoding steps for jobs that turn a device's raw data into a
 * YapDigiAbstractFile. Stream and string input are both converted with the device's configured
 * code page and passed on to the byte-array overload of ProcessJob, which concrete subclasses work
 * with. BytesToPrintFormatField unpacks one fixed-layout binary record for a print-format field
 * and converts raw dot positions into device units using the Device offsets and dot pitches. The
 * Get* helpers translate device-specific enum values into the shared Yap enums, falling back to a
 * fixed default for any unrecognised value. The Device supplied to the constructor is the only
 * state these members read.
 */
using System.Text;
using System.IO;

using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

using Synenia.Driver.YapDevice;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Abstract, so a concrete job supplies the byte-array ProcessJob overload; this class adds the
    /// Stream and string entry points and the record and enum helpers it can call while decoding.
    /// </summary>
    public abstract class YapDigiSMTCPAbstractDecodeJob : YapDigiAbstractDecodeJob
    {
        /// <summary>
        /// The device is handed to the base class, and every member here reads its encoding,
        /// offsets, dot pitches and device type through Device, so the device should be fully
        /// configured before a job is decoded.
        /// </summary>
        public YapDigiSMTCPAbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Text encoding of the device the job works for (the TcpJob variants read strings with it).
        /// </summary>
        protected Encoding CharacterEncoding
        {
            // This is the device's CharacterEncoding, not the EncodingCharacters code page that
            // both ProcessJob overloads use, so the two can differ on the same device.
            get { return this.Device.CharacterEncoding; }
        }

        /// <summary>
        /// Reads the whole stream as text, then goes through the string overload. Input therefore
        /// travels stream, then string, then bytes before the byte-array overload sees it.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(Stream dataStream)
        {
            // EncodingCharacters is cast to int and used as a code page number. If the code page
            // is unknown or unsupported on the running platform, Encoding.GetEncoding throws
            // before any data is read.
            StreamReader dataReader = new StreamReader(dataStream, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));

            // ReadToEnd blocks until the end of the stream, so a network stream that stays open
            // keeps this call waiting. An empty stream yields an empty string and, later, an empty
            // byte array.
            string word = dataReader.ReadToEnd();

            // Closing the StreamReader also closes the stream passed in, so callers cannot read
            // from dataStream or reuse it after this call.
            dataReader.Close();

            // Passes the decoded text to the string overload below, which turns it back into bytes
            // with the same code page.
            return ProcessJob(word);
        }

        /// <summary>
        /// Entry point for data that is already text. It re-encodes with the device code page so
        /// that the byte-array overload gets byte values it can index field by field.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            // Uses the same code-page lookup as the stream overload. Both paths must use the same
            // code page, or the byte offsets the decoders depend on would shift.
            return ProcessJob(System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters).GetBytes(dataString));
        }

        /// <summary>
        /// Decodes one print-format field record that starts at index 0 of bytes, using the layout
        /// chosen by fieldType. The read position is local and is not returned, so the caller must
        /// know each record's length and pass a slice or array that starts at the record. A shorter
        /// array throws IndexOutOfRangeException partway through. In that case the properties
        /// already set keep their new values. A field type with no case below leaves
        /// printFormatField unchanged. Properties a layout does not read keep whatever values they
        /// had.
        /// </summary>
        protected virtual void BytesToPrintFormatField(byte[] bytes, ref YapDigiPrintFormatField printFormatField, YapDigiSMTCPPrintFormatFieldTypes fieldType)
        {
            // pos moves forward by one for each byte consumed. Every case reads its bytes in a
            // fixed order, so reordering any two reads changes which property receives which byte.
            int pos = 0;
            // word is a two-byte buffer that each case reuses for every 16-bit value. It is
            // refilled before each HexBigEndianToInt call.
            byte[] word;
            // word2 holds the single status byte while its bit field is extracted.
            byte word2;

            // The record layouts share a common header: 2 bytes X, 2 bytes Y, 1 byte angle, 1 byte
            // status. They differ in what follows.
            switch (fieldType)
            {
                // B1 record, 10 bytes: header, then 2 bytes height and 2 bytes width. Height is
                // stored before width.
                case YapDigiSMTCPPrintFormatFieldTypes.B1:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // Position conversion: the device's horizontal offset is subtracted from the
                    // raw value and the result is divided by the horizontal dot pitch. For
                    // example, a raw value of 116 with an offset of 20 and a pitch of 8 gives (116
                    // - 20) / 8 = 12.
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // Y uses the vertical offset and pitch rather than the horizontal ones, so
                    // each axis can be scaled differently.
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    // The angle byte is cast straight to the enum without a range check, so a byte
                    // value outside the enum's members is kept as an undefined enum value.
                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    // Shifting left by one and casting to byte drops the top bit. For a status
                    // byte of 0x5A (0101 1010), the result is 0xB4 (1011 0100).
                    word2 = (byte)(bytes[pos++] << 1);
                    // Shifting right by five keeps what were bits 6 to 4 of the original byte as a
                    // value from 0 to 7. Continuing the example, 0xB4 >> 5 = 5. The low four bits
                    // of the status byte are not used.
                    word2 >>= 5;
                    // The 0 to 7 value is cast to the status enum without validation.
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // Height is scaled with the vertical offset and pitch in the same way as Y,
                    // even though it is a size rather than a position.
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // Width is scaled with the horizontal offset and pitch. This is the last read
                    // for B1, so pos ends at 10.
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;
                    break;
                // B2 record, 12 bytes: the same first 10 bytes as B1, then one byte that is passed
                // over, then a logo-size byte.
                case YapDigiSMTCPPrintFormatFieldTypes.B2:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    // This byte is consumed without being stored. Removing the increment would
                    // make LogoSize read the wrong byte.
                    pos++;
                    // The logo size is cast straight from the byte to the enum, with no mapping or
                    // default.
                    printFormatField.LogoSize = (YapLogoSizes)bytes[pos++];
                    break;
                // B3 record, 12 bytes. After the header, the stream holds end coordinates rather
                // than sizes, in the order width then height, followed by a 2-byte frame
                // thickness.
                case YapDigiSMTCPPrintFormatFieldTypes.B3:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // The second horizontal coordinate has the horizontal offset subtracted twice,
                    // is divided by the pitch, and then has the already-decoded X subtracted. For
                    // example, X = 12, raw 280, offset 20 and pitch 8 give (280 - 20 - 20) / 8 -
                    // 12 = 30 - 12 = 18. X must be decoded first for this to hold.
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal - Device.OffsetDotsHorizontal) / Device.DotsHorizontal - printFormatField.X;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // The vertical counterpart of the width step: the vertical offset is
                    // subtracted twice, the result is divided by the vertical pitch, and the
                    // decoded Y is subtracted.
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical - Device.OffsetDotsVertical) / Device.DotsVertical - printFormatField.Y;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    // The frame thickness is stored as the raw two-byte value, with no offset or
                    // pitch applied.
                    printFormatField.ThicknessFrame = HexBigEndianToInt(word);
                    break;
                // B4 record, 12 bytes: the same first 10 bytes as B1, then one byte that is passed
                // over, then an image number byte.
                case YapDigiSMTCPPrintFormatFieldTypes.B4:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    // This skipped byte sits in the same position as in B2. The increment keeps
                    // ImageNumber aligned with the last byte of the record.
                    pos++;
                    // The image number is the raw byte value, from 0 to 255.
                    printFormatField.ImageNumber = bytes[pos++];
                    break;
                // B5 record, 10 bytes, decoded exactly as B1: header, height, width.
                case YapDigiSMTCPPrintFormatFieldTypes.B5:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;
                    break;

                // C1 record, 11 bytes: header, height, width, then one font-size byte.
                case YapDigiSMTCPPrintFormatFieldTypes.C1:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    // The font-size byte is cast to the device enum and translated through
                    // GetFontSize. Any value it does not list becomes S1.
                    printFormatField.CharacterSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[pos++]);
                    break;
                // C2 record: the C1 layout plus, for two specific device types only, one extra
                // text-number byte. This makes the record 11 or 12 bytes long depending on
                // Device.DeviceType.
                case YapDigiSMTCPPrintFormatFieldTypes.C2:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    printFormatField.CharacterSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[pos++]);

                    // DeviceType is compared to exact strings, so case or spacing differences fall
                    // through. The trailing byte is then left unread and TextNumber is not set.
                    if (Device.DeviceType == "SM51001" ||
                        Device.DeviceType == "SM51002")
                    {
                        // Only these device types carry this byte. Reading it for other devices
                        // would run past an 11-byte record.
                        printFormatField.TextNumber = bytes[pos++];
                    }
                    break;
                // C3 record, 11 bytes, with the same layout as C1.
                case YapDigiSMTCPPrintFormatFieldTypes.C3:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    printFormatField.CharacterSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[pos++]);
                    break;
                // C4 record, 11 bytes, with the same layout as C1.
                case YapDigiSMTCPPrintFormatFieldTypes.C4:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Height = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Width = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    printFormatField.CharacterSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[pos++]);
                    break;

                // N1 record, 8 bytes: header, then a font-size byte and a digit-count byte. It has
                // no height or width, so those properties are left untouched.
                case YapDigiSMTCPPrintFormatFieldTypes.N1:
                    word = new byte[2];
                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.X = (HexBigEndianToInt(word) - Device.OffsetDotsHorizontal) / Device.DotsHorizontal;

                    word[0] = bytes[pos++];
                    word[1] = bytes[pos++];
                    printFormatField.Y = (HexBigEndianToInt(word) - Device.OffsetDotsVertical) / Device.DotsVertical;

                    printFormatField.Angle = (YapAngleTypes)bytes[pos++];

                    word2 = (byte)(bytes[pos++] << 1);
                    word2 >>= 5;
                    printFormatField.Status = (YapStatusTypes)word2;

                    // The font size comes straight after the status byte here, because N1 carries
                    // no size words.
                    printFormatField.CharacterSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[pos++]);

                    // The digit count is the raw byte value, from 0 to 255.
                    printFormatField.NumberDigits = (int)bytes[pos++];
                    break;
            }
        }

        /// <summary>
        /// Translates the device font-size enum to the shared one member by member, keeping the
        /// same member name.
        /// </summary>
        protected YapFontSizeTypes GetFontSize(YapDigiSMTCPFontSizeTypes fontSize)
        {
            // The argument is often a cast from a raw byte, so it may not match any defined
            // member. The switch handles every listed member explicitly.
            switch (fontSize)
            {
                case YapDigiSMTCPFontSizeTypes.S1:
                    return YapFontSizeTypes.S1;
                case YapDigiSMTCPFontSizeTypes.S2:
                    return YapFontSizeTypes.S2;
                case YapDigiSMTCPFontSizeTypes.S3:
                    return YapFontSizeTypes.S3;
                case YapDigiSMTCPFontSizeTypes.S4:
                    return YapFontSizeTypes.S4;
                case YapDigiSMTCPFontSizeTypes.S5:
                    return YapFontSizeTypes.S5;
                case YapDigiSMTCPFontSizeTypes.M1:
                    return YapFontSizeTypes.M1;
                case YapDigiSMTCPFontSizeTypes.M2:
                    return YapFontSizeTypes.M2;
                case YapDigiSMTCPFontSizeTypes.M3:
                    return YapFontSizeTypes.M3;
                case YapDigiSMTCPFontSizeTypes.M4:
                    return YapFontSizeTypes.M4;
                case YapDigiSMTCPFontSizeTypes.M5:
                    return YapFontSizeTypes.M5;
                case YapDigiSMTCPFontSizeTypes.T1:
                    return YapFontSizeTypes.T1;
                case YapDigiSMTCPFontSizeTypes.T2:
                    return YapFontSizeTypes.T2;
                case YapDigiSMTCPFontSizeTypes.T3:
                    return YapFontSizeTypes.T3;
                case YapDigiSMTCPFontSizeTypes.T4:
                    return YapFontSizeTypes.T4;
                case YapDigiSMTCPFontSizeTypes.T5:
                    return YapFontSizeTypes.T5;
                case YapDigiSMTCPFontSizeTypes.T6:
                    return YapFontSizeTypes.T6;
                case YapDigiSMTCPFontSizeTypes.T7:
                    return YapFontSizeTypes.T7;
                case YapDigiSMTCPFontSizeTypes.T8:
                    return YapFontSizeTypes.T8;
                case YapDigiSMTCPFontSizeTypes.T9:
                    return YapFontSizeTypes.T9;
                case YapDigiSMTCPFontSizeTypes.T10:
                    return YapFontSizeTypes.T10;
                // Any undefined or unlisted value becomes S1, so a corrupt font byte cannot be
                // told apart from a real S1 in the result.
                default:
                    return YapFontSizeTypes.S1;
            }
        }

        /// <summary>
        /// The parameter type is the YapDigiSMFTPLabelTypes enum, brought in under the local alias
        /// YapDigiSMTCPLabelTypes by the using directive at the top. This device family therefore
        /// shares that enum's members. Each case returns the shared member with the same name.
        /// </summary>
        protected YapLabelTypes GetLabelType(YapDigiSMTCPLabelTypes labelType)
        {
            // Covered members are T1 to T12, S, A, B, C, and F1 to F99.
            switch (labelType)
            {
                case YapDigiSMTCPLabelTypes.T1:
                    return YapLabelTypes.T1;
                case YapDigiSMTCPLabelTypes.T2:
                    return YapLabelTypes.T2;
                case YapDigiSMTCPLabelTypes.T3:
                    return YapLabelTypes.T3;
                case YapDigiSMTCPLabelTypes.T4:
                    return YapLabelTypes.T4;
                case YapDigiSMTCPLabelTypes.T5:
                    return YapLabelTypes.T5;
                case YapDigiSMTCPLabelTypes.T6:
                    return YapLabelTypes.T6;
                case YapDigiSMTCPLabelTypes.T7:
                    return YapLabelTypes.T7;
                case YapDigiSMTCPLabelTypes.T8:
                    return YapLabelTypes.T8;
                case YapDigiSMTCPLabelTypes.T9:
                    return YapLabelTypes.T9;
                case YapDigiSMTCPLabelTypes.T10:
                    return YapLabelTypes.T10;
                case YapDigiSMTCPLabelTypes.T11:
                    return YapLabelTypes.T11;
                case YapDigiSMTCPLabelTypes.T12:
                    return YapLabelTypes.T12;
                // The single-letter label types S, A, B and C map straight across, like the
                // numbered ones.
                case YapDigiSMTCPLabelTypes.S:
                    return YapLabelTypes.S;
                case YapDigiSMTCPLabelTypes.A:
                    return YapLabelTypes.A;
                case YapDigiSMTCPLabelTypes.B:
                    return YapLabelTypes.B;
                case YapDigiSMTCPLabelTypes.C:
                    return YapLabelTypes.C;

                // F1 to F99 are mapped one by one. Adding a new F member to either enum needs a
                // matching case here, or the new member falls to the default.
                case YapDigiSMTCPLabelTypes.F1:
                    return YapLabelTypes.F1;
                case YapDigiSMTCPLabelTypes.F2:
                    return YapLabelTypes.F2;
                case YapDigiSMTCPLabelTypes.F3:
                    return YapLabelTypes.F3;
                case YapDigiSMTCPLabelTypes.F4:
                    return YapLabelTypes.F4;
                case YapDigiSMTCPLabelTypes.F5:
                    return YapLabelTypes.F5;
                case YapDigiSMTCPLabelTypes.F6:
                    return YapLabelTypes.F6;
                case YapDigiSMTCPLabelTypes.F7:
                    return YapLabelTypes.F7;
                case YapDigiSMTCPLabelTypes.F8:
                    return YapLabelTypes.F8;
                case YapDigiSMTCPLabelTypes.F9:
                    return YapLabelTypes.F9;
                case YapDigiSMTCPLabelTypes.F10:
                    return YapLabelTypes.F10;

                case YapDigiSMTCPLabelTypes.F11:
                    return YapLabelTypes.F11;
                case YapDigiSMTCPLabelTypes.F12:
                    return YapLabelTypes.F12;
                case YapDigiSMTCPLabelTypes.F13:
                    return YapLabelTypes.F13;
                case YapDigiSMTCPLabelTypes.F14:
                    return YapLabelTypes.F14;
                case YapDigiSMTCPLabelTypes.F15:
                    return YapLabelTypes.F15;
                case YapDigiSMTCPLabelTypes.F16:
                    return YapLabelTypes.F16;
                case YapDigiSMTCPLabelTypes.F17:
                    return YapLabelTypes.F17;
                case YapDigiSMTCPLabelTypes.F18:
                    return YapLabelTypes.F18;
                case YapDigiSMTCPLabelTypes.F19:
                    return YapLabelTypes.F19;
                case YapDigiSMTCPLabelTypes.F20:
                    return YapLabelTypes.F20;

                case YapDigiSMTCPLabelTypes.F21:
                    return YapLabelTypes.F21;
                case YapDigiSMTCPLabelTypes.F22:
                    return YapLabelTypes.F22;
                case YapDigiSMTCPLabelTypes.F23:
                    return YapLabelTypes.F23;
                case YapDigiSMTCPLabelTypes.F24:
                    return YapLabelTypes.F24;
                case YapDigiSMTCPLabelTypes.F25:
                    return YapLabelTypes.F25;
                case YapDigiSMTCPLabelTypes.F26:
                    return YapLabelTypes.F26;
                case YapDigiSMTCPLabelTypes.F27:
                    return YapLabelTypes.F27;
                case YapDigiSMTCPLabelTypes.F28:
                    return YapLabelTypes.F28;
                case YapDigiSMTCPLabelTypes.F29:
                    return YapLabelTypes.F29;
                case YapDigiSMTCPLabelTypes.F30:
                    return YapLabelTypes.F30;

                case YapDigiSMTCPLabelTypes.F31:
                    return YapLabelTypes.F31;
                case YapDigiSMTCPLabelTypes.F32:
                    return YapLabelTypes.F32;
                case YapDigiSMTCPLabelTypes.F33:
                    return YapLabelTypes.F33;
                case YapDigiSMTCPLabelTypes.F34:
                    return YapLabelTypes.F34;
                case YapDigiSMTCPLabelTypes.F35:
                    return YapLabelTypes.F35;
                case YapDigiSMTCPLabelTypes.F36:
                    return YapLabelTypes.F36;
                case YapDigiSMTCPLabelTypes.F37:
                    return YapLabelTypes.F37;
                case YapDigiSMTCPLabelTypes.F38:
                    return YapLabelTypes.F38;
                case YapDigiSMTCPLabelTypes.F39:
                    return YapLabelTypes.F39;
                case YapDigiSMTCPLabelTypes.F40:
                    return YapLabelTypes.F40;

                case YapDigiSMTCPLabelTypes.F41:
                    return YapLabelTypes.F41;
                case YapDigiSMTCPLabelTypes.F42:
                    return YapLabelTypes.F42;
                case YapDigiSMTCPLabelTypes.F43:
                    return YapLabelTypes.F43;
                case YapDigiSMTCPLabelTypes.F44:
                    return YapLabelTypes.F44;
                case YapDigiSMTCPLabelTypes.F45:
                    return YapLabelTypes.F45;
                case YapDigiSMTCPLabelTypes.F46:
                    return YapLabelTypes.F46;
                case YapDigiSMTCPLabelTypes.F47:
                    return YapLabelTypes.F47;
                case YapDigiSMTCPLabelTypes.F48:
                    return YapLabelTypes.F48;
                case YapDigiSMTCPLabelTypes.F49:
                    return YapLabelTypes.F49;
                case YapDigiSMTCPLabelTypes.F50:
                    return YapLabelTypes.F50;

                case YapDigiSMTCPLabelTypes.F51:
                    return YapLabelTypes.F51;
                case YapDigiSMTCPLabelTypes.F52:
                    return YapLabelTypes.F52;
                case YapDigiSMTCPLabelTypes.F53:
                    return YapLabelTypes.F53;
                case YapDigiSMTCPLabelTypes.F54:
                    return YapLabelTypes.F54;
                case YapDigiSMTCPLabelTypes.F55:
                    return YapLabelTypes.F55;
                case YapDigiSMTCPLabelTypes.F56:
                    return YapLabelTypes.F56;
                case YapDigiSMTCPLabelTypes.F57:
                    return YapLabelTypes.F57;
                case YapDigiSMTCPLabelTypes.F58:
                    return YapLabelTypes.F58;
                case YapDigiSMTCPLabelTypes.F59:
                    return YapLabelTypes.F59;
                case YapDigiSMTCPLabelTypes.F60:
                    return YapLabelTypes.F60;

                case YapDigiSMTCPLabelTypes.F61:
                    return YapLabelTypes.F61;
                case YapDigiSMTCPLabelTypes.F62:
                    return YapLabelTypes.F62;
                case YapDigiSMTCPLabelTypes.F63:
                    return YapLabelTypes.F63;
                case YapDigiSMTCPLabelTypes.F64:
                    return YapLabelTypes.F64;
                case YapDigiSMTCPLabelTypes.F65:
                    return YapLabelTypes.F65;
                case YapDigiSMTCPLabelTypes.F66:
                    return YapLabelTypes.F66;
                case YapDigiSMTCPLabelTypes.F67:
                    return YapLabelTypes.F67;
                case YapDigiSMTCPLabelTypes.F68:
                    return YapLabelTypes.F68;
                case YapDigiSMTCPLabelTypes.F69:
                    return YapLabelTypes.F69;
                case YapDigiSMTCPLabelTypes.F70:
                    return YapLabelTypes.F70;

                case YapDigiSMTCPLabelTypes.F71:
                    return YapLabelTypes.F71;
                case YapDigiSMTCPLabelTypes.F72:
                    return YapLabelTypes.F72;
                case YapDigiSMTCPLabelTypes.F73:
                    return YapLabelTypes.F73;
                case YapDigiSMTCPLabelTypes.F74:
                    return YapLabelTypes.F74;
                case YapDigiSMTCPLabelTypes.F75:
                    return YapLabelTypes.F75;
                case YapDigiSMTCPLabelTypes.F76:
                    return YapLabelTypes.F76;
                case YapDigiSMTCPLabelTypes.F77:
                    return YapLabelTypes.F77;
                case YapDigiSMTCPLabelTypes.F78:
                    return YapLabelTypes.F78;
                case YapDigiSMTCPLabelTypes.F79:
                    return YapLabelTypes.F79;
                case YapDigiSMTCPLabelTypes.F80:
                    return YapLabelTypes.F80;

                case YapDigiSMTCPLabelTypes.F81:
                    return YapLabelTypes.F81;
                case YapDigiSMTCPLabelTypes.F82:
                    return YapLabelTypes.F82;
                case YapDigiSMTCPLabelTypes.F83:
                    return YapLabelTypes.F83;
                case YapDigiSMTCPLabelTypes.F84:
                    return YapLabelTypes.F84;
                case YapDigiSMTCPLabelTypes.F85:
                    return YapLabelTypes.F85;
                case YapDigiSMTCPLabelTypes.F86:
                    return YapLabelTypes.F86;
                case YapDigiSMTCPLabelTypes.F87:
                    return YapLabelTypes.F87;
                case YapDigiSMTCPLabelTypes.F88:
                    return YapLabelTypes.F88;
                case YapDigiSMTCPLabelTypes.F89:
                    return YapLabelTypes.F89;
                case YapDigiSMTCPLabelTypes.F90:
                    return YapLabelTypes.F90;

                case YapDigiSMTCPLabelTypes.F91:
                    return YapLabelTypes.F91;
                case YapDigiSMTCPLabelTypes.F92:
                    return YapLabelTypes.F92;
                case YapDigiSMTCPLabelTypes.F93:
                    return YapLabelTypes.F93;
                case YapDigiSMTCPLabelTypes.F94:
                    return YapLabelTypes.F94;
                case YapDigiSMTCPLabelTypes.F95:
                    return YapLabelTypes.F95;
                case YapDigiSMTCPLabelTypes.F96:
                    return YapLabelTypes.F96;
                case YapDigiSMTCPLabelTypes.F97:
                    return YapLabelTypes.F97;
                case YapDigiSMTCPLabelTypes.F98:
                    return YapLabelTypes.F98;
                case YapDigiSMTCPLabelTypes.F99:
                    return YapLabelTypes.F99;

                // Unmapped values become F1, so they cannot be told apart from a genuine F1 label.
                default:
                    return YapLabelTypes.F1;
            }
        }

        /// <summary>
        /// Translates the device barcode-format enum to the shared one. Most members keep the same
        /// name.
        /// </summary>
        protected YapBarcodeFormatTypes GetBarcodeFormatType(YapDigiSMTCPBarcodeFormatTypes barcodeFormat)
        {
            switch (barcodeFormat)
            {
                case YapDigiSMTCPBarcodeFormatTypes.CCC_WWWW_PPPPP_CD:
                    return YapBarcodeFormatTypes.CCC_WWWW_PPPPP_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD:
                    return YapBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD:
                    return YapBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCC_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD:
                    return YapBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F2_CC_XXXX_CD:
                    return YapBarcodeFormatTypes.F2_CC_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD:
                    return YapBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD:
                    return YapBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD:
                    return YapBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD:
                    return YapBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode1:
                    return YapBarcodeFormatTypes.FlexiBarcode1;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode2:
                    return YapBarcodeFormatTypes.FlexiBarcode2;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode3:
                    return YapBarcodeFormatTypes.FlexiBarcode3;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode4:
                    return YapBarcodeFormatTypes.FlexiBarcode4;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode5:
                    return YapBarcodeFormatTypes.FlexiBarcode5;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode6:
                    return YapBarcodeFormatTypes.FlexiBarcode6;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode7:
                    return YapBarcodeFormatTypes.FlexiBarcode7;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode8:
                    return YapBarcodeFormatTypes.FlexiBarcode8;
                case YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode9:
                    return YapBarcodeFormatTypes.FlexiBarcode9;
                // Both non-barcode variants collapse to a single NonBarcode value, so the
                // distinction between them is lost after translation.
                case YapDigiSMTCPBarcodeFormatTypes.NonBarcode1:
                case YapDigiSMTCPBarcodeFormatTypes.NonBarcode2:
                    return YapBarcodeFormatTypes.NonBarcode;
                // Any other value returns the shared Default member instead of throwing.
                default:
                    return YapBarcodeFormatTypes.Default;
            }
        }

        /// <summary>
        /// Translates the device preset-key status enum to the shared one member by member, keeping
        /// the same name.
        /// </summary>
        protected YapPresetStatusTypes GetPresetStatusType(YapDigiSMTCPPresetStatusTypes presetStatus)
        {
            switch (presetStatus)
            {
                case YapDigiSMTCPPresetStatusTypes.ClerkKey:
                    return YapPresetStatusTypes.ClerkKey;
                case YapDigiSMTCPPresetStatusTypes.FlexPaymentKey:
                    return YapPresetStatusTypes.FlexPaymentKey;
                case YapDigiSMTCPPresetStatusTypes.FreeFormatKey:
                    return YapPresetStatusTypes.FreeFormatKey;
                case YapDigiSMTCPPresetStatusTypes.FunctionKey:
                    return YapPresetStatusTypes.FunctionKey;
                case YapDigiSMTCPPresetStatusTypes.MainGroupAssign:
                    return YapPresetStatusTypes.MainGroupAssign;
                case YapDigiSMTCPPresetStatusTypes.PLUKey:
                    return YapPresetStatusTypes.PLUKey;
                case YapDigiSMTCPPresetStatusTypes.PresetTareKey:
                    return YapPresetStatusTypes.PresetTareKey;
                case YapDigiSMTCPPresetStatusTypes.TaxKey:
                    return YapPresetStatusTypes.TaxKey;
                case YapDigiSMTCPPresetStatusTypes.TraceabilityKey:
                    return YapPresetStatusTypes.TraceabilityKey;
                // An unrecognised status becomes PLUKey, the same result as an actual PLU key, so
                // callers cannot detect an unknown value from the result.
                default:
                    return YapPresetStatusTypes.PLUKey;
            }
        }
    }
}
