/*
 * Writes a PLU 3 record into the caller's buffer at offset i and advances i past it. The record
 * starts with a BCD PLU number and a two-byte length slot that is filled last, once the size is
 * known, followed by a status byte and a zero byte. Each name flag still set in the status adds
 * one name block, in the order Name1 to Name4. A block holds its non-empty lines as font size,
 * length and text, separated by byte 13 and closed by byte 12. Each block's lines are limited to a
 * 412-byte budget.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using YapPluDataStatusTypes = Synenia.Driver.YapDigiFiles.Enums.YapPlu3StatusTypes;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to encode Yap Digi PLU 3 communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500EncodePlu3TcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodePlu3TcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Encode the Yap Digi PLU 3 communication job
        /// </summary>
        /// <param name="supportedFile"></param>
        /// <param name="buffer"></param>
        /// <param name="i"></param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // supportedFile must be a YapDigiPlu3File; otherwise item is null and the first member
            // access throws.
            YapDigiPlu3File item = supportedFile as YapDigiPlu3File;

            // Keeping the start offset lets the final length cover the whole record, including the
            // PLU number and the length slot itself.
            int start = i;

            byte[] bytes = EncodeHelper.IntToBCD(item.PLUNumber, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            // Two bytes are reserved here and filled in at the end, because the length is only
            // known after the variable-size name blocks are written.
            int dataLengthPointer = i; i++; i++;
            // A name flag whose list holds no text is cleared, so the reader does not look for
            // a block that is not written.
            var status = item.Status;
            if (!item.Names1.Exists(n => n.Text != string.Empty)) status &= ~YapPluDataStatusTypes.Name1;
            if (!item.Names2.Exists(n => n.Text != string.Empty)) status &= ~YapPluDataStatusTypes.Name2;
            if (!item.Names3.Exists(n => n.Text != string.Empty)) status &= ~YapPluDataStatusTypes.Name3;
            if (!item.Names4.Exists(n => n.Text != string.Empty)) status &= ~YapPluDataStatusTypes.Name4;
            // The cast keeps only the low byte of the cleared status, and a zero byte follows.
            buffer[i++] = (byte)status;
            buffer[i++] = 0;

            // The flag is tested on the cleared local copy, so a Name1 flag with no text yields no
            // block; item.Status itself is not changed.
            if ((status & YapPluDataStatusTypes.Name1) == YapPluDataStatusTypes.Name1)
            {
                // totalLength counts the bytes left in this block's 412-byte budget. The closing
                // byte 12 is written outside that budget.
                var totalLength = 412;
                var names = item.Names1;
                var namesCount = names.Count;

                if (namesCount > 0)
                {
                    // For example, lines "AB" and "C" give font, 2, A, B, then 13, font, 1, C,
                    // then 12. That is nine bytes, and the budget goes 412, 408, 404.
                    for(var namesCounter = 0; namesCounter < namesCount; namesCounter++)
                    {
                        var name = names[namesCounter];

                        // Empty lines write nothing, not even a separator.
                        if (name.Text != string.Empty)
                        {
                            bytes = EncodeHelper.StringToBytes(name.Text, name.Encoding);
                            var length = bytes.Length;

                            // totalLength is below 412 only after a line has been written, so
                            // separator 13 goes before the second and later lines, never before
                            // the first.
                            if (totalLength < 412)
                            {
                                buffer[i++] = 13;
                                totalLength--;
                            }

                            // The base job's GetFontSize supplies the byte written as this line's
                            // font size.
                            buffer[i++] = (byte)GetFontSize(name.FontSize);
                            totalLength--;

                            // The length must fit in one byte, so the text is cut to 255 bytes.
                            if (length > 255)
                            {
                                length = 255;
                            }

                            // A line longer than the budget left is cut to one byte less than that
                            // budget. The length byte and the text then use up exactly what
                            // remains.
                            if (length > totalLength)
                            {
                                length = totalLength - 1;
                            }

                            buffer[i++] = (byte)length;
                            totalLength--;

                            for (int j = 0; j < length; j++)
                            {
                                buffer[i++] = bytes[j];
                                totalLength--;
                            }
                        }

                        // Below 4 bytes there is no room for a separator, font byte, length byte
                        // and one character, so the remaining lines are dropped.
                        if (totalLength < 4)
                        {
                            break;
                        }
                    }

                    // Byte 12 ends the name block.
                    buffer[i++] = 12;
                }
            }

            // The Name2 to Name4 blocks follow the same rules as Name1. Each has its own 412-byte
            // budget and is written only when its flag survived the clearing step.
            if ((status & YapPluDataStatusTypes.Name2) == YapPluDataStatusTypes.Name2)
            {
                var totalLength = 412;
                var names = item.Names2;
                var namesCount = names.Count;

                if (namesCount > 0)
                {
                    for(var namesCounter = 0; namesCounter < namesCount; namesCounter++)
                    {
                        var name = names[namesCounter];

                        if (name.Text!=string.Empty)
                        {
                            bytes = EncodeHelper.StringToBytes(name.Text, name.Encoding);

                            var length = bytes.Length;

                            if (totalLength < 412)
                            {
                                buffer[i++] = 13;
                                totalLength--;
                            }

                            buffer[i++] = (byte)GetFontSize(name.FontSize);
                            totalLength--;

                            if (length > 255)
                            {
                                length = 255;
                            }

                            if (length > totalLength)
                            {
                                length = totalLength - 1;
                            }

                            buffer[i++] = (byte)length;
                            totalLength--;

                            for (int j = 0; j < length; j++)
                            {
                                buffer[i++] = bytes[j];
                                totalLength--;
                            }
                            
                        }

                        if (totalLength < 4)
                        {
                            break;
                        }
                    }

                    buffer[i++] = 12;
                }
            }

            if ((status & YapPluDataStatusTypes.Name3) == YapPluDataStatusTypes.Name3)
            {
                var totalLength = 412;
                var names = item.Names3;
                var namesCount = names.Count;

                if (namesCount > 0)
                {
                    for(var namesCounter = 0; namesCounter < namesCount; namesCounter++)
                    {
                        var name = names[namesCounter];

                        if (name.Text != string.Empty)
                        {
                            bytes = EncodeHelper.StringToBytes(name.Text, name.Encoding);

                            var length = bytes.Length;

                            if (totalLength < 412)
                            {
                                buffer[i++] = 13;
                                totalLength--;
                            }

                            buffer[i++] = (byte)GetFontSize(name.FontSize);
                            totalLength--;

                            if (length > 255)
                            {
                                length = 255;
                            }

                            if (length > totalLength)
                            {
                                length = totalLength - 1;
                            }

                            buffer[i++] = (byte)length;
                            totalLength--;

                            for (int j = 0; j < length; j++)
                            {
                                buffer[i++] = bytes[j];
                                totalLength--;
                            }
                        }

                        if (totalLength < 4)
                        {
                            break;
                        }
                    }

                    buffer[i++] = 12;
                }
            }

            if ((status & YapPluDataStatusTypes.Name4) == YapPluDataStatusTypes.Name4)
            {
                var totalLength = 412;
                var names = item.Names4;
                var namesCount = names.Count;

                if (namesCount > 0)
                {
                    for(var namesCounter = 0; namesCounter < namesCount; namesCounter++)
                    {
                        var name = names[namesCounter];

                        if (name.Text!=string.Empty)
                        {
                            bytes = EncodeHelper.StringToBytes(name.Text, name.Encoding);

                            var length = bytes.Length;

                            if (totalLength < 412)
                            {
                                buffer[i++] = 13;
                                totalLength--;
                            }

                            buffer[i++] = (byte)GetFontSize(name.FontSize);
                            totalLength--;

                            if (length > 255)
                            {
                                length = 255;
                            }

                            if (length > totalLength)
                            {
                                length = totalLength - 1;
                            }

                            buffer[i++] = (byte)length;
                            totalLength--;

                            for (int j = 0; j < length; j++)
                            {
                                buffer[i++] = bytes[j];
                                totalLength--;
                            }
                        }

                        if (totalLength < 4)
                        {
                            break;
                        }
                    }

                    buffer[i++] = 12;
                }
            }

            // For example, a PLU with only a nine-byte Name1 block gives a length of 4 + 2 + 2 + 9
            // = 17.
            bytes = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[dataLengthPointer++] = bytes[0];
            buffer[dataLengthPointer] = bytes[1];
        }
    }
}
