/*
 * Turns a YapDigi file into bytes through a ProcessJob overload that fills a ref byte buffer and
 * reports how many bytes it used, then hands those bytes on either as a stream write or as a
 * string decoded with the device's code page. Protected helpers, for the derived jobs of this
 * abstract class, turn a print-format field into a fixed-length byte block whose positions and
 * sizes are scaled to device dots and shifted by the device offsets. Other helpers translate
 * generic font-size, label, barcode-format and preset-status enum values into their SM TCP
 * counterparts. All scaling, offsets, device type and code page come from the inherited Device.
 * None of the enum translators throws: a value without a case falls to a fixed default.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Abstract, so only derived jobs are created; they inherit the two public ProcessJob entry
    /// points and the protected encoding helpers below.
    /// </summary>
    public abstract class YapDigiSMTCPAbstractEncodeJob : YapDigiAbstractEncodeJob
    {
        /// <summary>
        /// Passes the device straight to the base class; every helper below reads dot scaling,
        /// offsets, device type and code page through the inherited Device, so this one device
        /// instance governs all encoding done by the job.
        /// </summary>
        public YapDigiSMTCPAbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Text encoding of the device the job works for (the TcpJob variants read strings with it).
        /// </summary>
        protected Encoding CharacterEncoding
        {
            // Reads through to Device on every access, so the value follows the device instead of
            // being captured when the job is built.
            get { return this.Device.CharacterEncoding; }
        }

        /// <summary>
        /// Stream overload: starts with an 8192-byte buffer and a zero count, lets the buffer
        /// overload fill it, then writes only the used prefix to dataStream. The stream is not
        /// flushed, rewound or closed here, so its position and lifetime stay with the caller.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // Starting capacity only; because the array is passed by ref, the filling overload can
            // swap in another array, and the write below uses whichever array comes back.
            Byte[] rawBytes = new Byte[8192];
            int countAppendBytes = 0;
            // After this call countAppendBytes holds how many leading bytes of rawBytes are valid;
            // anything past that count is not sent.
            this.ProcessJob(supportedFile, ref rawBytes, ref countAppendBytes);
            // Example: if 300 bytes were appended, bytes 0 to 299 are written and the rest of the
            // buffer is dropped; a count of zero writes nothing. A stream that cannot be written
            // makes Write throw.
            dataStream.Write(rawBytes, 0, countAppendBytes);
        }

        /// <summary>
        /// String overload: encodes exactly as the stream overload does, then decodes the used
        /// bytes into dataString, replacing whatever value the caller passed in.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            Byte[] rawBytes = new Byte[8192];
            int countAppendBytes = 0;
            this.ProcessJob(supportedFile, ref rawBytes, ref countAppendBytes);
            MemoryStream stream = new MemoryStream();
            stream.Write(rawBytes, 0, countAppendBytes);
            // Write leaves the position at the end of the data; without rewinding to 0, ReadToEnd
            // below would return an empty string.
            stream.Position = 0;
            // Decodes with the code page number held in Device.EncodingCharacters, not through the
            // CharacterEncoding property. An unknown code page number makes GetEncoding throw
            // before anything is read, and this StreamReader constructor also checks for a byte
            // order mark, which, if present at the start, takes precedence over that code page.
            StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            dataString = streamReader.ReadToEnd();
            // Closing the MemoryStream is the only cleanup; the reader that wraps it is dropped
            // without its own Close.
            stream.Close();
        }

        #region private Methods

        /// <summary>
        /// Builds the byte block for one print-format field, with the layout chosen by fieldType.
        /// B1, B2, B4 and C1 to C4 start with the same 10-byte head: X and Y positions, angle,
        /// status byte, then two two-byte size values; B3 and B5 change the last two values of that
        /// head, and N1 uses a 6-byte head with no sizes. Each position or size becomes dots by
        /// multiplying by the device's dot count, truncating to int and adding the device offset,
        /// and is then split into two bytes by IntToHexBigEndian.
        /// </summary>
        protected virtual Byte[] PrintFormatFieldToBytes(YapDigiPrintFormatField printFormatField, YapDigiSMTCPPrintFormatFieldTypes fieldType)
        {
            // Stays null when fieldType matches no case below, and that null is returned as is.
            Byte[] bdata = null;
            // Receives the result of each IntToHexBigEndian call; only its elements 0 and 1 are
            // copied, in that order.
            Byte[] tData;
            // Write index into bdata; each case advances it once per byte placed, and C1 also
            // advances it over bytes it leaves unwritten.
            int count = 0;
            {
                switch (fieldType)
                {
                    // B1, 12 bytes: 0-1 X, 2-3 Y, 4 angle, 5 status, 6-7 height, 8-9 width, 10-11
                    // zero.
                    case YapDigiSMTCPPrintFormatFieldTypes.B1:

                        {
                            // A new byte array starts zeroed, so any byte a case does not write
                            // goes out as 0x00.
                            bdata = new Byte[12];
                            // Example: X 12.5 with 8 horizontal dots and a horizontal offset of 4
                            // gives (int)100.0 + 4 = 104. The cast truncates, so X 12.6 gives
                            // 100.8, which also becomes 100 before the offset.
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // Angle goes in as the low 8 bits of its int value. The status byte
                            // after it puts Status in the high four bits over a low value of 1, so
                            // Status 2 gives 0x21; Status values above 15 lose their upper bits to
                            // the byte cast.
                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            // Height is scaled with the vertical dot count and gets the vertical
                            // offset added, just like a position, so a zero height encodes as the
                            // offset alone.
                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // Width follows the same rule on the horizontal axis: Width 3 with 8
                            // dots and offset 4 gives 28.
                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = 0x0;
                            bdata[count++] = 0x0;
                        }

                        break;

                    // B2 has the same 12-byte shape as B1, but byte 11 carries LogoSize, and the
                    // two sizes are scaled across axes: height uses DotsHorizontal with the
                    // vertical offset, and width uses DotsVertical with the horizontal offset.
                    case YapDigiSMTCPPrintFormatFieldTypes.B2:

                        {
                            bdata = new Byte[12];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            // Example: Height 10 with DotsHorizontal 8 and a vertical offset of 0
                            // gives 80, where B1 would multiply by DotsVertical; with equal
                            // horizontal and vertical dot counts, B1 and B2 give the same sizes.
                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsHorizontal)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsVertical)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = 0x0;
                            // LogoSize is cut to its low byte; byte 10 before it is zero.
                            bdata[count++] = (byte)printFormatField.LogoSize;
                        }

                        break;

                    // B3, 12 bytes: a start corner, an end corner and a frame thickness, in place
                    // of a size pair.
                    case YapDigiSMTCPPrintFormatFieldTypes.B3:

                        {
                            bdata = new Byte[12];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            // Right edge: (X + Width) scaled to dots, with the horizontal offset
                            // added twice. Example: X 10, Width 5, 8 dots and offset 3 give 120 +
                            // 3 + 3 = 126, while the start X above encodes as 83.
                            tData = IntToHexBigEndian((int)((printFormatField.X + printFormatField.Width) * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // Bottom edge uses the same rule with Y, Height, the vertical dot
                            // count and the vertical offset added twice.
                            tData = IntToHexBigEndian((int)((printFormatField.Y + printFormatField.Height) * (Device.DotsVertical)) + Device.OffsetDotsVertical + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // ThicknessFrame is passed through with no dot scaling and no offset,
                            // in the unit the field stores it in.
                            tData = IntToHexBigEndian(printFormatField.ThicknessFrame, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];
                        }

                        break;

                    // B4 is the B1 layout with ImageNumber in the last byte instead of zero.
                    case YapDigiSMTCPPrintFormatFieldTypes.B4:

                        {
                            bdata = new Byte[12];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = 0x0;
                            // Only the low 8 bits of ImageNumber are kept; byte 10 stays zero.
                            bdata[count++] = (byte)printFormatField.ImageNumber;
                        }

                        break;

                    // B5 is 12 bytes, but only the first 10 are written; bytes 10 and 11 keep the
                    // array's zeros.
                    case YapDigiSMTCPPrintFormatFieldTypes.B5:

                        {
                            bdata = new Byte[12];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // Width here is only truncated to int, with no dot scaling and no
                            // offset, unlike the height just above. Example: Width 37.9 encodes as
                            // 37.
                            tData = IntToHexBigEndian((int)printFormatField.Width, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];
                        }

                        break;

                    // C1, 14 bytes: the 10-byte head, the mapped font size at byte 10, then bytes
                    // 11 to 13 left at zero.
                    case YapDigiSMTCPPrintFormatFieldTypes.C1:

                        {
                            bdata = new Byte[14];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // GetFontSize maps the generic size to the SM TCP enum, and the byte
                            // cast keeps the low 8 bits of its int value.
                            bdata[count++] = (byte)this.GetFontSize(printFormatField.CharacterSize);

                            // Moves the index past bytes 11 to 13 without writing them, so they go
                            // out as zeros and count ends at 14, the array length.
                            for (int i = 0; i < 3; i++)
                                count++;
                        }

                        break;

                    // C2, 12 bytes, built from a clone of the field. When the field's text file
                    // has a record number above zero, the device recalculates the clone's size
                    // from that text file first.
                    case YapDigiSMTCPPrintFormatFieldTypes.C2:

                        {
                            bdata = new Byte[12];
                            // The clone is taken before any recalculation, so CalculateFieldSize
                            // works on the copy; after this point the passed field is read only
                            // for TextFile.RecordNumber.
                            YapDigiPrintFormatField objectToCopy = printFormatField.Clone();

                            // printFormatField.TextFile must not be null, because its RecordNumber
                            // is read without a check. A record number of 0 or less skips the
                            // recalculation and leaves the clone as cloned.
                            if (printFormatField.TextFile.RecordNumber > 0)
                                this.Device.CalculateFieldSize(objectToCopy, objectToCopy.TextFile);

                            // Positions and sizes from here on come from objectToCopy, so any
                            // change that CalculateFieldSize made to X, Y, Height or Width is what
                            // gets encoded.
                            tData = IntToHexBigEndian((int)(objectToCopy.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(objectToCopy.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)objectToCopy.Angle);

                            // Unlike the other layouts, this status byte has no low 1: Status sits
                            // in the high four bits and the low four are zero, so Status 2 gives
                            // 0x20.
                            bdata[count++] = (byte)((int)objectToCopy.Status << 4);

                            tData = IntToHexBigEndian((int)(objectToCopy.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(objectToCopy.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // Byte 10 is the mapped font size.
                            bdata[count++] = (byte)this.GetFontSize(objectToCopy.CharacterSize);

                            // Byte 11 carries TextNumber only for the two listed device types. For
                            // any other device type, count stops at 11 and byte 11 stays zero. The
                            // string comparison is exact and case-sensitive.
                            if (Device.DeviceType == "SM51001" || Device.DeviceType == "SM51002")
                                bdata[count++] = (byte)objectToCopy.TextNumber;
                        }

                        break;

                    // C3, 26 bytes: the 10-byte head, the same mapped font size repeated in bytes
                    // 10 to 24, and a zero in byte 25.
                    case YapDigiSMTCPPrintFormatFieldTypes.C3:

                        {
                            bdata = new Byte[26];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            // GetFontSize is called once per repetition with the same input, so
                            // all 15 bytes are equal.
                            for (int i = 0; i < 15; i++)
                                bdata[count++] = (byte)this.GetFontSize(printFormatField.CharacterSize);

                            // Byte 25 is written as zero, and count ends at 26, matching the array
                            // length.
                            bdata[count++] = 0x00;
                        }

                        break;

                    // C4, 18 bytes: the 10-byte head followed by eight copies of the mapped font
                    // size in bytes 10 to 17.
                    case YapDigiSMTCPPrintFormatFieldTypes.C4:

                        {
                            bdata = new Byte[18];
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            tData = IntToHexBigEndian((int)(printFormatField.Height * (Device.DotsVertical)) + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Width * (Device.DotsHorizontal)) + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            for (int i = 0; i < 8; i++)
                                bdata[count++] = (byte)this.GetFontSize(printFormatField.CharacterSize);
                        }

                        break;

                    // N1, 8 bytes, with a short head: X, Y, angle and status, then the mapped font
                    // size at byte 6 and NumberDigits at byte 7. No height or width is sent.
                    case YapDigiSMTCPPrintFormatFieldTypes.N1:

                        {
                            bdata = new Byte[8];
                            // Both extra offsets are fixed at zero, so the positions below come
                            // out the same as in the other layouts.
                            int offsetDotsX = 0;
                            int offsetDotsY = 0;
                            tData = IntToHexBigEndian((int)(printFormatField.X * (Device.DotsHorizontal)) + offsetDotsX + Device.OffsetDotsHorizontal, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            tData = IntToHexBigEndian((int)(printFormatField.Y * (Device.DotsVertical)) + offsetDotsY + Device.OffsetDotsVertical, 2);
                            bdata[count++] = tData[0];
                            bdata[count++] = tData[1];

                            bdata[count++] = (byte)((int)printFormatField.Angle);

                            // 1 = Image field.
                            bdata[count++] = (byte)(((int)printFormatField.Status << 4) + 1);

                            bdata[count++] = (byte)this.GetFontSize(printFormatField.CharacterSize);

                            // Only the low 8 bits of NumberDigits are kept.
                            bdata[count++] = (byte)printFormatField.NumberDigits;
                        }

                        break;
                }

                // Returns the array built by the matching case, or null when fieldType had no
                // case. The length depends on the type (8, 12, 14, 18 or 26 bytes), so callers
                // must take the length from the array rather than assume a fixed size.
                return bdata;
            }
        }

        /// <summary>
        /// Return the font size depending on the YapDigiFiles.FontSizeTypes.
        /// </summary>
        /// <param name="fontSize">Font size based on YapDigiFiles.FontSizeTypes(FS1, FS2, FS3 .. TF10).</param>
        /// <returns>The font size based on YapDigiFiles.FontSizeTypes.</returns>
        protected YapDigiSMTCPFontSizeTypes GetFontSize(YapFontSizeTypes fontSize)
        {
            // Each listed generic size maps to the SM TCP size with the matching letter group and
            // number, except FS6. Any input without a case, including an int outside the enum,
            // returns S1 rather than failing.
            switch (fontSize)
            {
                case YapFontSizeTypes.FS1:
                    return YapDigiSMTCPFontSizeTypes.S1;

                case YapFontSizeTypes.FS2:
                    return YapDigiSMTCPFontSizeTypes.S2;

                case YapFontSizeTypes.FS3:
                    return YapDigiSMTCPFontSizeTypes.S3;

                case YapFontSizeTypes.FS4:
                    return YapDigiSMTCPFontSizeTypes.S4;

                // FS6 is the only case whose target number differs from its source number: it
                // becomes S5.
                case YapFontSizeTypes.FS6:
                    return YapDigiSMTCPFontSizeTypes.S5;

                case YapFontSizeTypes.FM1:
                    return YapDigiSMTCPFontSizeTypes.M1;

                case YapFontSizeTypes.FM2:
                    return YapDigiSMTCPFontSizeTypes.M2;

                case YapFontSizeTypes.FM3:
                    return YapDigiSMTCPFontSizeTypes.M3;

                case YapFontSizeTypes.FM4:
                    return YapDigiSMTCPFontSizeTypes.M4;

                case YapFontSizeTypes.FM5:
                    return YapDigiSMTCPFontSizeTypes.M5;

                case YapFontSizeTypes.TF1:
                    return YapDigiSMTCPFontSizeTypes.T1;

                case YapFontSizeTypes.TF2:
                    return YapDigiSMTCPFontSizeTypes.T2;

                case YapFontSizeTypes.TF3:
                    return YapDigiSMTCPFontSizeTypes.T3;

                case YapFontSizeTypes.TF4:
                    return YapDigiSMTCPFontSizeTypes.T4;

                case YapFontSizeTypes.TF5:
                    return YapDigiSMTCPFontSizeTypes.T5;

                case YapFontSizeTypes.TF6:
                    return YapDigiSMTCPFontSizeTypes.T6;

                case YapFontSizeTypes.TF7:
                    return YapDigiSMTCPFontSizeTypes.T7;

                case YapFontSizeTypes.TF8:
                    return YapDigiSMTCPFontSizeTypes.T8;

                case YapFontSizeTypes.TF9:
                    return YapDigiSMTCPFontSizeTypes.T9;

                case YapFontSizeTypes.TF10:
                    return YapDigiSMTCPFontSizeTypes.T10;

                // Because this fallback equals the FS1 result, an unmapped size cannot be told
                // apart from FS1 in the encoded bytes.
                default:
                    return YapDigiSMTCPFontSizeTypes.S1;
            }
        }

        /// <summary>
        /// Return the label type based on the YapDigiFiles.YapLabelTypes.
        /// </summary>
        /// <param name="labelType">Label type based on YapDigiFiles.YapLabelTypes (Label1, LabelS, LabelF1, etc.).</param>
        /// <returns>The label type based on the YapDigiSMTCPDevice.YapDigiSMTCPLabelTypes.</returns>
        protected YapDigiSMTCPLabelTypes GetLabelType(YapLabelTypes labelType)
        {
            // Maps each listed generic label type to the member of the same name in the aliased
            // enum, which is the YapDigiSMFTPDevice label enum imported under the TCP name. T1 to
            // T12, S, A, B, C and F1 to F64 each have a case, and any other value returns F1.
            switch (labelType)
            {
                case YapLabelTypes.T1:
                    return YapDigiSMTCPLabelTypes.T1;

                case YapLabelTypes.T2:
                    return YapDigiSMTCPLabelTypes.T2;

                case YapLabelTypes.T3:
                    return YapDigiSMTCPLabelTypes.T3;

                case YapLabelTypes.T4:
                    return YapDigiSMTCPLabelTypes.T4;

                case YapLabelTypes.T5:
                    return YapDigiSMTCPLabelTypes.T5;

                case YapLabelTypes.T6:
                    return YapDigiSMTCPLabelTypes.T6;

                case YapLabelTypes.T7:
                    return YapDigiSMTCPLabelTypes.T7;

                case YapLabelTypes.T8:
                    return YapDigiSMTCPLabelTypes.T8;

                case YapLabelTypes.T9:
                    return YapDigiSMTCPLabelTypes.T9;

                case YapLabelTypes.T10:
                    return YapDigiSMTCPLabelTypes.T10;

                case YapLabelTypes.T11:
                    return YapDigiSMTCPLabelTypes.T11;

                case YapLabelTypes.T12:
                    return YapDigiSMTCPLabelTypes.T12;

                case YapLabelTypes.S:
                    return YapDigiSMTCPLabelTypes.S;

                case YapLabelTypes.A:
                    return YapDigiSMTCPLabelTypes.A;

                case YapLabelTypes.B:
                    return YapDigiSMTCPLabelTypes.B;

                case YapLabelTypes.C:
                    return YapDigiSMTCPLabelTypes.C;

                case YapLabelTypes.F1:
                    return YapDigiSMTCPLabelTypes.F1;

                case YapLabelTypes.F2:
                    return YapDigiSMTCPLabelTypes.F2;

                case YapLabelTypes.F3:
                    return YapDigiSMTCPLabelTypes.F3;

                case YapLabelTypes.F4:
                    return YapDigiSMTCPLabelTypes.F4;

                case YapLabelTypes.F5:
                    return YapDigiSMTCPLabelTypes.F5;

                case YapLabelTypes.F6:
                    return YapDigiSMTCPLabelTypes.F6;

                case YapLabelTypes.F7:
                    return YapDigiSMTCPLabelTypes.F7;

                case YapLabelTypes.F8:
                    return YapDigiSMTCPLabelTypes.F8;

                case YapLabelTypes.F9:
                    return YapDigiSMTCPLabelTypes.F9;

                case YapLabelTypes.F10:
                    return YapDigiSMTCPLabelTypes.F10;

                case YapLabelTypes.F11:
                    return YapDigiSMTCPLabelTypes.F11;

                case YapLabelTypes.F12:
                    return YapDigiSMTCPLabelTypes.F12;

                case YapLabelTypes.F13:
                    return YapDigiSMTCPLabelTypes.F13;

                case YapLabelTypes.F14:
                    return YapDigiSMTCPLabelTypes.F14;

                case YapLabelTypes.F15:
                    return YapDigiSMTCPLabelTypes.F15;

                case YapLabelTypes.F16:
                    return YapDigiSMTCPLabelTypes.F16;

                case YapLabelTypes.F17:
                    return YapDigiSMTCPLabelTypes.F17;

                case YapLabelTypes.F18:
                    return YapDigiSMTCPLabelTypes.F18;

                case YapLabelTypes.F19:
                    return YapDigiSMTCPLabelTypes.F19;

                case YapLabelTypes.F20:
                    return YapDigiSMTCPLabelTypes.F20;

                case YapLabelTypes.F21:
                    return YapDigiSMTCPLabelTypes.F21;

                case YapLabelTypes.F22:
                    return YapDigiSMTCPLabelTypes.F22;

                case YapLabelTypes.F23:
                    return YapDigiSMTCPLabelTypes.F23;

                case YapLabelTypes.F24:
                    return YapDigiSMTCPLabelTypes.F24;

                case YapLabelTypes.F25:
                    return YapDigiSMTCPLabelTypes.F25;

                case YapLabelTypes.F26:
                    return YapDigiSMTCPLabelTypes.F26;

                case YapLabelTypes.F27:
                    return YapDigiSMTCPLabelTypes.F27;

                case YapLabelTypes.F28:
                    return YapDigiSMTCPLabelTypes.F28;

                case YapLabelTypes.F29:
                    return YapDigiSMTCPLabelTypes.F29;

                case YapLabelTypes.F30:
                    return YapDigiSMTCPLabelTypes.F30;

                case YapLabelTypes.F31:
                    return YapDigiSMTCPLabelTypes.F31;

                case YapLabelTypes.F32:
                    return YapDigiSMTCPLabelTypes.F32;

                case YapLabelTypes.F33:
                    return YapDigiSMTCPLabelTypes.F33;

                case YapLabelTypes.F34:
                    return YapDigiSMTCPLabelTypes.F34;

                case YapLabelTypes.F35:
                    return YapDigiSMTCPLabelTypes.F35;

                case YapLabelTypes.F36:
                    return YapDigiSMTCPLabelTypes.F36;

                case YapLabelTypes.F37:
                    return YapDigiSMTCPLabelTypes.F37;

                case YapLabelTypes.F38:
                    return YapDigiSMTCPLabelTypes.F38;

                case YapLabelTypes.F39:
                    return YapDigiSMTCPLabelTypes.F39;

                case YapLabelTypes.F40:
                    return YapDigiSMTCPLabelTypes.F40;

                case YapLabelTypes.F41:
                    return YapDigiSMTCPLabelTypes.F41;

                case YapLabelTypes.F42:
                    return YapDigiSMTCPLabelTypes.F42;

                case YapLabelTypes.F43:
                    return YapDigiSMTCPLabelTypes.F43;

                case YapLabelTypes.F44:
                    return YapDigiSMTCPLabelTypes.F44;

                case YapLabelTypes.F45:
                    return YapDigiSMTCPLabelTypes.F45;

                case YapLabelTypes.F46:
                    return YapDigiSMTCPLabelTypes.F46;

                case YapLabelTypes.F47:
                    return YapDigiSMTCPLabelTypes.F47;

                case YapLabelTypes.F48:
                    return YapDigiSMTCPLabelTypes.F48;

                case YapLabelTypes.F49:
                    return YapDigiSMTCPLabelTypes.F49;

                case YapLabelTypes.F50:
                    return YapDigiSMTCPLabelTypes.F50;

                case YapLabelTypes.F51:
                    return YapDigiSMTCPLabelTypes.F51;

                case YapLabelTypes.F52:
                    return YapDigiSMTCPLabelTypes.F52;

                case YapLabelTypes.F53:
                    return YapDigiSMTCPLabelTypes.F53;

                case YapLabelTypes.F54:
                    return YapDigiSMTCPLabelTypes.F54;

                case YapLabelTypes.F55:
                    return YapDigiSMTCPLabelTypes.F55;

                case YapLabelTypes.F56:
                    return YapDigiSMTCPLabelTypes.F56;

                case YapLabelTypes.F57:
                    return YapDigiSMTCPLabelTypes.F57;

                case YapLabelTypes.F58:
                    return YapDigiSMTCPLabelTypes.F58;

                case YapLabelTypes.F59:
                    return YapDigiSMTCPLabelTypes.F59;

                case YapLabelTypes.F60:
                    return YapDigiSMTCPLabelTypes.F60;

                case YapLabelTypes.F61:
                    return YapDigiSMTCPLabelTypes.F61;

                case YapLabelTypes.F62:
                    return YapDigiSMTCPLabelTypes.F62;

                case YapLabelTypes.F63:
                    return YapDigiSMTCPLabelTypes.F63;

                case YapLabelTypes.F64:
                    return YapDigiSMTCPLabelTypes.F64;

                // Because this fallback equals the F1 result, an unmapped label type cannot be
                // told apart from F1 once converted.
                default:
                    return YapDigiSMTCPLabelTypes.F1;
            }
        }

        /// <summary>
        /// Return the Barcode format type based on the YapDigiFiles.YapBarcodeFormatTypes.
        /// </summary>
        /// <param name="barcodeFormat">Barcode format based on YapDigiFiles.YapBarcodeFormatTypes (NonBarcode1, CCC_WWWW_PPPPP_CD, etc.).</param>
        /// <returns>The Barcode format type based on the YapDigiSMTCPDevice.YapDigiSMTCPBarcodeFormatTypes.</returns>
        protected YapDigiSMTCPBarcodeFormatTypes GetBarcodeFormatType(YapBarcodeFormatTypes barcodeFormat)
        {
            // Maps barcode formats to the member of the same name, except NonBarcode. Any value
            // without a case, including an int outside the generic enum, returns Default instead
            // of throwing.
            switch (barcodeFormat)
            {
                case YapBarcodeFormatTypes.CCC_WWWW_PPPPP_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.CCC_WWWW_PPPPP_CD;

                case YapBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD;

                case YapBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCC_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD;

                case YapBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD;

                case YapBarcodeFormatTypes.F2_CC_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F2_CC_XXXX_CD;

                case YapBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD;

                case YapBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD;

                case YapBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD;

                case YapBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD:
                    return YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD;

                case YapBarcodeFormatTypes.FlexiBarcode1:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode1;

                case YapBarcodeFormatTypes.FlexiBarcode2:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode2;

                case YapBarcodeFormatTypes.FlexiBarcode3:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode3;

                case YapBarcodeFormatTypes.FlexiBarcode4:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode4;

                case YapBarcodeFormatTypes.FlexiBarcode5:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode5;

                case YapBarcodeFormatTypes.FlexiBarcode6:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode6;

                case YapBarcodeFormatTypes.FlexiBarcode7:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode7;

                case YapBarcodeFormatTypes.FlexiBarcode8:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode8;

                case YapBarcodeFormatTypes.FlexiBarcode9:
                    return YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode9;

                // The only renamed case: the generic NonBarcode maps to NonBarcode1.
                case YapBarcodeFormatTypes.NonBarcode:
                    return YapDigiSMTCPBarcodeFormatTypes.NonBarcode1;

                // Unlisted formats come back as Default, which no case above returns.
                default:
                    return YapDigiSMTCPBarcodeFormatTypes.Default;
            }
        }

        /// <summary>
        /// Return the preset status type based on the YapDigiFiles.YapPresetStatusTypes.
        /// </summary>
        /// <param name="presetStatus">status type based on YapDigiFiles.YapPresetStatusTypes.</param>
        /// <returns>The preset status type based on the YapDigiSMTCPDevice.YapDigiSMTCPPresetStatusTypes.</returns>
        protected YapDigiSMTCPPresetStatusTypes GetPresetStatusType(YapPresetStatusTypes presetStatus)
        {
            // Maps the nine listed preset key kinds to the members of the same name; anything else
            // returns PLUKey.
            switch (presetStatus)
            {
                case YapPresetStatusTypes.ClerkKey:
                    return YapDigiSMTCPPresetStatusTypes.ClerkKey;

                case YapPresetStatusTypes.FlexPaymentKey:
                    return YapDigiSMTCPPresetStatusTypes.FlexPaymentKey;

                case YapPresetStatusTypes.FreeFormatKey:
                    return YapDigiSMTCPPresetStatusTypes.FreeFormatKey;

                case YapPresetStatusTypes.FunctionKey:
                    return YapDigiSMTCPPresetStatusTypes.FunctionKey;

                case YapPresetStatusTypes.MainGroupAssign:
                    return YapDigiSMTCPPresetStatusTypes.MainGroupAssign;

                case YapPresetStatusTypes.PLUKey:
                    return YapDigiSMTCPPresetStatusTypes.PLUKey;

                case YapPresetStatusTypes.PresetTareKey:
                    return YapDigiSMTCPPresetStatusTypes.PresetTareKey;

                case YapPresetStatusTypes.TaxKey:
                    return YapDigiSMTCPPresetStatusTypes.TaxKey;

                case YapPresetStatusTypes.TraceabilityKey:
                    return YapDigiSMTCPPresetStatusTypes.TraceabilityKey;

                // Because this fallback equals the PLUKey case, an unknown status converts exactly
                // like a PLU key, and the caller gets no sign that the input was unmapped.
                default:
                    return YapDigiSMTCPPresetStatusTypes.PLUKey;
            }
        }

        #endregion private Methods
    }
}
