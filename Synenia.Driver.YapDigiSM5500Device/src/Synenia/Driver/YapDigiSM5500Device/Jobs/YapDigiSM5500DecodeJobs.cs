/*
 * Converts the scale's fixed-layout binary records to file objects and back, for tag info, tag run
 * state, image, infomat and main group records. Each decoder walks the received byte array with
 * one running offset, reading fields in a fixed order into a new file object. Any exception stops
 * decoding and marks that object corrupted rather than propagating. Each TCP encoder writes into a
 * caller-supplied buffer at a ref offset, reserving two bytes after the 4-byte key and
 * back-filling them with the big-endian total record length once every field is written. Image
 * records also have a stream encoder that saves a bitmap, and their decoder defers loading the
 * bitmap through a delegate that calls the device.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    #region Tag Info File

    /// <summary>
    /// Reads one tag info record: 4-byte tag id, two header bytes, a 100-byte name, thirteen 4-byte
    /// integers, a 4-byte status block, and five more 4-byte integers. That is 182 bytes in all,
    /// the same layout the encoder below writes.
    /// </summary>
    internal sealed class YapDigiSm5500DecodeTagInfoFileTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeTagInfoFileTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Fills a new file object field by field as the offset advances; the object is returned
        /// even when decoding fails partway.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var resultFile = new YapDigiTagInfoFile();
            // The offset is declared outside the try block so the catch block can report how far
            // reading got.
            var i = 0;

            try
            {
                var temp = new byte[4];

                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TagId = EncodeHelper.HexLittleEndianToInt(temp);

                // These two bytes are read only to move the offset past the length field; their
                // values are not used.
                var length = bytes[i++];
                var segmentCode = bytes[i++];

                var tagNameString = string.Empty;
                // The name always occupies exactly 100 bytes; trailing NUL characters are trimmed,
                // so a shorter name padded with zeros comes back unchanged.
                temp = new byte[100];
                for (var j = 0; j < 100; j++)
                    temp[j] = bytes[i++];
                tagNameString = EncodeHelper.BytesToString(temp, CharacterEncoding);
                resultFile.TagName = tagNameString.TrimEnd('\0');

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TagType = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TraceabilityNumber = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.HasMultiplePlu = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TagFormat = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.ColorTagFormat = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.DiscountTagFormat = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.ColorDiscountTagFormat = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber1 = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber2 = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber3 = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber4 = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PluNumber5 = EncodeHelper.HexLittleEndianToInt(temp);

                // The status block is four bytes, and only the second is interpreted; the first
                // and last two are skipped, matching the encoder's 0x18, status, 0, 0 layout.
                i++;
                var statusTemp = bytes[i++];
                i++;
                i++;

                // Each tested bit can only set its flag to true, so flags keep their defaults when
                // the bit is clear. Bits 5, 1 and 0 are ignored; for example, 0x90 (1001 0000)
                // sets only StatusOutOfService and StatusEnabled.
                if ((statusTemp & 0b10000000) == 0b10000000)
                    resultFile.StatusOutOfService = true;
                if ((statusTemp & 0b01000000) == 0b01000000)
                    resultFile.StatusChecksumVerification = true;
                if ((statusTemp & 0b00010000) == 0b00010000)
                    resultFile.StatusEnabled = true;
                if ((statusTemp & 0b00001000) == 0b00001000)
                    resultFile.StatusEnableHiTouch = true;
                if ((statusTemp & 0b00000100) == 0b00000100)
                    resultFile.StatusHiTouchAutoInit = true;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.BaseStationId = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.Sensitivity = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.BateryLevel = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.BateryStatus = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.SensitivityUpperLimit = EncodeHelper.HexLittleEndianToInt(temp);
            }
            catch (Exception ex)
            {
                // An array shorter than the record throws IndexOutOfRangeException, which lands
                // here. Fields decoded before the failure keep their values, and CorruptedInfo
                // records the offset reached together with the exception text.
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return resultFile;
        }
    }

    /// <summary>
    /// Writes a tag info record in the layout the decoder above reads, so both must be changed
    /// together.
    /// </summary>
    internal sealed class YapDigiSm5500EncodeTagInfoFileTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeTagInfoFileTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Copies the first four bytes of source to the buffer and advances the caller's offset by
        /// four.
        /// </summary>
        private static void WriteFourBytes(byte[] source, byte[] buffer, ref int i)
        {
            for (var k = 0; k < 4; k++)
                buffer[i++] = source[k];
        }

        /// <summary>
        /// The buffer must already be large enough for 182 bytes from offset i. On return, i points
        /// just past the record, ready for the next one.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var message = (YapDigiTagInfoFile) supportedFile;
            var start = i;
            YapTagInfoFileStatusTypes status = 0;

            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.TagId, 4), buffer, ref i);
            // Remembers where the two length bytes go, because the length is known only after
            // every field has been written.
            var lengthWritePos = i;

            i += 2; // Length

            // Tag name, 100 bytes
            var temp = EncodeHelper.StringToBytes(message.TagName, CharacterEncoding);
            var valueLength = temp.Length;
            // Names longer than 100 encoded bytes are cut at 100. Positions past a shorter name
            // are skipped rather than written, so they keep whatever the buffer already holds
            // there; the decoder trims only trailing NULs.
            for (var j = 0; j < 100; j++)
            {
                if (j < valueLength)
                {
                    buffer[i++] = temp[j];
                }
                else
                {
                    i += 1;
                }
            }

            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.TagType, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.TraceabilityNumber, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.HasMultiplePlu, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.TagFormat, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.ColorTagFormat, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.DiscountTagFormat, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.ColorDiscountTagFormat, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber1, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber2, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber3, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber4, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.PluNumber5, 4), buffer, ref i);

            // Flags are combined into the enum. Only the low eight bits survive the byte cast
            // below.
            if (message.StatusOutOfService)
                status |= YapTagInfoFileStatusTypes.OutOfService;
            if (message.StatusChecksumVerification)
                status |= YapTagInfoFileStatusTypes.ChecksumVerification;
            if (message.StatusEnabled)
                status |= YapTagInfoFileStatusTypes.Enabled;
            if (message.StatusEnableHiTouch)
                status |= YapTagInfoFileStatusTypes.EnableHiTouch;
            if (message.StatusHiTouchAutoInit)
                status |= YapTagInfoFileStatusTypes.HiTouchAutoInit;

            temp = EncodeHelper.ByteToHexLittleEndian((byte) status, 1);
            // This four-byte block mirrors the decoder, which reads only the second byte as status
            // flags.
            buffer[i++] = 0x18;
            buffer[i++] = temp[0];
            buffer[i++] = 0;
            buffer[i++] = 0;

            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.BaseStationId, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.Sensitivity, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.BateryLevel, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.BateryStatus, 4), buffer, ref i);
            WriteFourBytes(EncodeHelper.IntToHexLittleEndian(message.SensitivityUpperLimit, 4), buffer, ref i);

            // The length counts every byte from the record start, including the key and the length
            // field itself: 4 + 2 + 100 + 52 + 4 + 20 = 182, written high byte first as 0x00,
            // 0xB6.
            temp = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[lengthWritePos++] = temp[0];
            buffer[lengthWritePos] = temp[1];
        }
    }

    #endregion

    #region Tag Update File

    /// <summary>
    /// Reads a tag run state record: 4-byte tag id, two header bytes, request and update status,
    /// checksum, retry count, a date and a time, and four update counters.
    /// </summary>
    internal sealed class YapDigiSm5500DecodeTagRunStateFileTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeTagRunStateFileTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var resultFile = new YapDigiTagRunStateFile();
            var i = 0;

            try
            {
                var temp = new byte[4];

                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TagId = EncodeHelper.HexLittleEndianToInt(temp);

                // Read only to move past the header; neither value is used.
                var headerLength = bytes[i++];
                var segmentCode = bytes[i++];

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The integer is cast to the enum without a range check, so values with no named
                // member are kept as plain numbers.
                resultFile.RequestStatus = (YapTagRunStateRequestStatusTypes) EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.UpdateStatus = (YapTagRunStateUpdateStatusTypes) EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.Checksum = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.NumberOfRetry = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The date arrives as a decimal integer and is formatted to eight digits as year,
                // month and day. This first parse only checks that the date is valid; its result
                // is discarded.
                var dpDateString = EncodeHelper.HexLittleEndianToInt(temp).ToString("00000000");
                try
                {
                    DateTime.ParseExact(dpDateString, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // An invalid date is replaced by a formatted DateTime.MinValue, so the
                    // combined parse below still gets a string.
                    var tempValue = DateTime.MinValue;
                    dpDateString = tempValue.ToString("yyyyMmdd");
                    // invalid from device
                }

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The time is a decimal HHmm value padded to four digits; for example, 930 becomes
                // "0930", which is 09:30. A value with more than four digits makes the combined
                // string too long, so the parse below fails.
                var timeString = EncodeHelper.HexLittleEndianToInt(temp).ToString("0000");
                try
                {
                    // Date and time are joined into one twelve-character string. Any parse failure
                    // leaves UpdateDateTime at DateTime.MinValue rather than failing the whole
                    // record.
                    resultFile.UpdateDateTime =
                        DateTime.ParseExact(dpDateString + timeString, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    resultFile.UpdateDateTime = DateTime.MinValue;
                    // invalid from device
                }

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TotalUpdate = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TotalSuccessUpdate = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TotalFailUpdate = EncodeHelper.HexLittleEndianToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.TotalChecksumFailUpdate = EncodeHelper.HexLittleEndianToInt(temp);
            }
            catch (Exception ex)
            {
                // Same failure handling as the tag info decoder: the partial result is flagged as
                // corrupted and the offset reached is recorded.
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return resultFile;
        }
    }

    #endregion

    #region Image File

    /// <summary>
    /// Image records carry only a BCD image number ahead of the length and segment bytes, and the
    /// path of the bitmap on the scale. No image data is decoded here.
    /// </summary>
    internal sealed class YapDigiSm5500DecodeImageTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeImageTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var resultFile = new YapDigiImageFile();
            var i = 0;

            try
            {
                var temp = new byte[4];

                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The image number is stored as BCD in four bytes, unlike the little-endian
                // integers of the tag records.
                resultFile.ImageNumber = EncodeHelper.BCDToInt(temp);

                var length = bytes[i++];
                var segmentCode = bytes[i++];

                // The path the record names (after the command byte) is the bitmap on the scale,
                // fetched over the scale's FTP side when it is asked for.
                var path = CharacterEncoding.GetString(bytes, 7, bytes.Length - 7).Split('\0')[0];
                // The path is read from fixed offset 7 to the end of the array and cut at the
                // first NUL. The lambda captures it, so GetImage runs only when LoadImageData is
                // invoked, and again on each invocation. The cast to YapDigiSM5500Device happens
                // then too, outside this try block.
                resultFile.LoadImageData = () => ((YapDigiSM5500Device) Device).GetImage(path);
            }
            catch (Exception ex)
            {
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return resultFile;
        }
    }

    /// <summary>
    /// Saves an image as BMP data, either to a stream or, through the second overload, into a byte
    /// buffer.
    /// </summary>
    internal sealed class YapDigiSM5500EncodeImageFtpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSM5500EncodeImageFtpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Loads the bitmap through LoadImageData and disposes it once it has been saved. The
        /// device is therefore contacted, when the file came from the TCP decoder, each time this
        /// runs.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            var fullImage = (YapDigiImageFile) supportedFile;
            using (var image = fullImage.LoadImageData())
            {
                if (fullImage.Purpose == YapImagePurpose.None)
                {
                    // Only images with purpose None sent to a 300 DPI device are enlarged by 1.5;
                    // for example, 200x100 becomes 300x150. The int cast truncates, so a width of
                    // 201 becomes 301. Every other case saves the loaded image unchanged.
                    if (Device.DPI == 300)
                    {
                        using (var resized = new System.Drawing.Bitmap(fullImage.ImageData,
                            new System.Drawing.Size((int) (fullImage.ImageData.Width * 1.5),
                                (int) (fullImage.ImageData.Height * 1.5))))
                        {
                            resized.Save(dataStream, ImageFormat.Bmp);
                        }
                    }
                    else
                    {
                        image.Save(dataStream, ImageFormat.Bmp);
                    }
                }
                else
                {
                    image.Save(dataStream, ImageFormat.Bmp);
                }
            }
        }

        /// <summary>
        /// Replaces the caller's buffer with the complete BMP bytes. The offset i is not used or
        /// advanced, so any earlier buffer content is discarded.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                ProcessJob(supportedFile, stream);
                buffer = stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Writes an image record: BCD number, two length bytes, one command byte, and a 2016-byte path
    /// field. That is 2023 bytes in all.
    /// </summary>
    internal sealed class YapDigiSm5500EncodeImageTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeImageTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var message = (YapDigiImageFile) supportedFile;
            var start = i;

            // Four BCD bytes, the form the image decoder reads back with BCDToInt.
            var temp = EncodeHelper.IntToBCD(message.ImageNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];
            var lengthWritePos = i;

            // The length bytes are back-filled below. The command byte position is skipped and not
            // written, so it keeps whatever the buffer held there.
            i += 2; // 0 + 1 bytes Length
            i += 1; // 02 CMD

            // Header2
            //  04 2016 Byte long // Image URL
            temp = EncodeHelper.StringToBytes("/opt/pcscale/files/img/common/" + message.ImageNumber + ".bmp",
                CharacterEncoding);
            // The path is built from the decimal image number; for example, 12 gives the file name
            // 12.bmp. It is cut at 2016 bytes, and shorter paths leave the remaining positions
            // unwritten.
            var valueLength = temp.Length;
            for (var j = 0; j < 2016; j++)
            {
                if (j < valueLength)
                {
                    buffer[i++] = temp[j];
                }
                else
                {
                    i += 1;
                }
            }

            // The length covers 4 + 2 + 1 + 2016 = 2023 bytes from the record start, written high
            // byte first as 0x07, 0xE7.
            temp = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[lengthWritePos++] = temp[0];
            buffer[lengthWritePos] = temp[1];
        }
    }

    #endregion

    #region Infomat File

    /// <summary>
    /// Reads an infomat record: BCD number, two header bytes, a 32-byte name, a 32-byte IP address
    /// string, then five 4-byte BCD values, one of which packs four status fields.
    /// </summary>
    internal sealed class YapDigiSm5500DecodeInfomatTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeInfomatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var resultFile = new YapDigiInfomatFile();
            var i = 0;

            try
            {
                var temp = new byte[4];

                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.Number = EncodeHelper.BCDToInt(temp);

                var length = bytes[i++];
                var segmentCode = bytes[i++];

                var tempString = string.Empty;
                temp = new byte[32];
                for (var j = 0; j < 32; j++)
                    temp[j] = bytes[i++];
                tempString = EncodeHelper.BytesToString(temp, CharacterEncoding);
                // Only trailing NULs are trimmed from the name, which is then wrapped with the
                // Normal font size.
                resultFile.Name = new YapDigiDeviceString(tempString.TrimEnd('\0'), YapFontSizeTypes.Normal);

                tempString = string.Empty;
                temp = new byte[32];
                for (var j = 0; j < 32; j++)
                    temp[j] = bytes[i++];
                tempString = EncodeHelper.BytesToString(temp, CharacterEncoding);
                resultFile.IpAddress = tempString.TrimEnd('\0');

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.Port = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PlaylistManual = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // Each status field is isolated by shifting left through a byte cast to drop
                // higher bits, then right by six to keep two bits, then back to its position. For
                // example, 170 (1010 1010) gives Status 128, FileStatus 32, PlaylistStatus 8 and
                // DisplayType 2, while bit 0 is dropped.
                var tempValue = EncodeHelper.BCDToInt(temp);
                resultFile.Status =
                    (YapInfomatStatusTypes) ((byte) (tempValue >> 7) << 7); // 7th bit - Auto: 0, Manual: 1
                resultFile.FileStatus =
                    (YapInfomatFileStatusTypes) ((byte) ((byte) (tempValue << 1) >> 6) <<
                                                 5); // 5-6th bit - Second Playlist file download mode, Waiting/On going/Finished
                resultFile.PlaylistStatus =
                    (YapInfomatPlaylistStatusTypes) ((byte) ((byte) (tempValue << 3) >> 6) <<
                                                     3); // 3-4th bit - Waiting/On going/Finished
                resultFile.DisplayType =
                    (YapInfomatDisplayTypes) ((byte) ((byte) (tempValue << 5) >> 6) <<
                                              1); // 1-2th bit Blank/Second Playlist Playing/File Sync/Playlist Sync

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.PlaylistAuto = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.SecondPlaylist = EncodeHelper.BCDToInt(temp);
            }
            catch (Exception ex)
            {
                // Any exception, including a record too short for the 90 bytes read, leaves the
                // fields set so far and marks the file corrupted with the offset reached.
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return resultFile;
        }
    }

    /// <summary>
    /// Writes an infomat record: BCD number, two length bytes, a skipped command byte, two 32-byte
    /// strings and five 4-byte BCD values, 91 bytes in all.
    /// </summary>
    internal sealed class YapDigiSm5500EncodeInfomatTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeInfomatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var message = (YapDigiInfomatFile) supportedFile;
            var start = i;

            var temp = EncodeHelper.IntToBCD(message.Number, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];
            var lengthWritePos = i;

            i += 2; // 0 + 1 bytes Length
            i += 1; // 03 CMD

            // Header2
            //  20 32 Byte long // Name
            temp = EncodeHelper.StringToBytes(message.Name.Text, CharacterEncoding);
            // Strings longer than 32 encoded bytes are cut; shorter ones are padded with 255
            // rather than left unwritten.
            var valueLength = temp.Length;
            for (var j = 0; j < 32; j++)
            {
                if (j < valueLength)
                {
                    buffer[i++] = temp[j];
                }
                else
                {
                    buffer[i++] = 255;
                }
            }

            //  20 32 Byte Long // IP Address
            temp = EncodeHelper.StringToBytes(message.IpAddress, CharacterEncoding);
            valueLength = temp.Length;
            for (var j = 0; j < 32; j++)
            {
                if (j < valueLength)
                {
                    buffer[i++] = temp[j];
                }
                else
                {
                    buffer[i++] = 255;
                }
            }

            //  04 4 Byte long // Port
            temp = EncodeHelper.IntToBCD(message.Port, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            //  04 4 Byte long // Playlist No on Manual Mode
            temp = EncodeHelper.IntToBCD(message.PlaylistManual, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            //  04 4 Byte long // Status
            temp = EncodeHelper.IntToBCD((int) message.DisplayType + (int) message.Status + (int) message.PlaylistStatus +
                                         (int) message.FileStatus, 4);
            // The four status parts are added together. Values produced by the decoder sit in
            // separate bits, so the sum equals their combination; for example, 128 + 32 + 8 + 2 =
            // 170 before BCD encoding.
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            //  04 4 Byte long // Playlist No on Auto Mode
            temp = EncodeHelper.IntToBCD(message.PlaylistAuto, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            //  04 4 Byte long // Second Playlist No
            temp = EncodeHelper.IntToBCD(message.SecondPlaylist, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            // The length covers 4 + 2 + 1 + 64 + 20 = 91 bytes, written as 0x00, 0x5B.
            temp = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[lengthWritePos++] = temp[0];
            buffer[lengthWritePos] = temp[1];
        }
    }

    #endregion

    #region Main Group File

    /// <summary>
    /// Reads a main group record: BCD code, two header bytes, a one-byte BCD department code, a
    /// 16-byte name, code type, tax rate reference, a two-byte traceability link and a four-byte
    /// option.
    /// </summary>
    internal sealed class YapDigiSM5500DecodeMainGroupTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSM5500DecodeMainGroupTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var resultFile = new YapDigiMainGroupFile();
            var i = 0;

            try
            {
                var temp = new byte[4];

                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                resultFile.MainGroupCode = EncodeHelper.BCDToInt(temp);

                var length = bytes[i++];
                var segmentCode = bytes[i++];

                // A single BCD byte holds two decimal digits, so this code is at most 99.
                temp = new byte[] {bytes[i++]};
                resultFile.LinkedDepartmentCode = EncodeHelper.BCDToInt(temp);

                var tempString = string.Empty;
                temp = new byte[16];
                for (var j = 0; j < 16; j++)
                    temp[j] = bytes[i++];
                tempString = EncodeHelper.BytesToString(temp, CharacterEncoding);
                // The name is written into the existing MainGroupName object rather than replacing
                // it, with trailing NULs trimmed.
                resultFile.MainGroupName.Text = tempString.TrimEnd('\0');

                // The raw byte is cast without a check, so unnamed values pass through.
                resultFile.CodeType = (YapCodeTypes) bytes[i++];

                temp = new byte[] {bytes[i++]};
                resultFile.TaxRateRef = EncodeHelper.BCDToInt(temp);

                temp = new byte[2];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                resultFile.TraceabilityLink = EncodeHelper.BCDToInt(temp);

                // These four bytes start at offset 27, so the array must hold at least 31 bytes.
                // The last byte is read without advancing the offset.
                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i];
                // For example, an option of 123 replaces the department code read earlier, while
                // 42 leaves it as it was.
                var temporaryOption = EncodeHelper.BCDToInt(temp);
                // Only a value above 99 replaces the one-byte department code. Otherwise the four
                // bytes are treated as described by the comment below.
                if (temporaryOption > 99)
                {
                    resultFile.LinkedDepartmentCode = temporaryOption;
                } // else is len and command
            }
            catch (Exception ex)
            {
                // Failure leaves the fields decoded so far, marks the file corrupted and records
                // the offset reached.
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return resultFile;
        }
    }

    #endregion
}
