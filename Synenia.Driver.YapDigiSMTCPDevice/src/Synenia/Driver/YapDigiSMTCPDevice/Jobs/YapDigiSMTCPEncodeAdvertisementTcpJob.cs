/*
 * Writes one advertisement record into a caller-supplied buffer at offset i and advances i past
 * it, in the layout the advertisement decode job reads. It writes a 4-byte BCD number, reserves
 * two size bytes and writes the 2-byte little-endian label type. The names follow within a
 * 205-byte budget. Finally it patches the reserved slot with the big-endian record length. The
 * buffer must already be large enough, since no bounds are checked here.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeAdvertisementTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodeAdvertisementTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref Byte[] buffer, ref Int32 i)
        {
            var file = supportedFile as YapDigiAdvertisementFile;

            var tmpI = i;
            var j = file.AdvertisementNumber.IntToBCD(4);
            buffer[i++] = j[0];
            buffer[i++] = j[1];
            buffer[i++] = j[2];
            buffer[i++] = j[3];

            // Remembers where the size goes, because it can only be filled in after all names are
            // written.
            var sizeI = i;

            i += 1;
            i += 1;
            j = ((Int32)GetLabelType(file.AdvertisementLabelNumber)).IntToHexLittleEndian(2);
            buffer[i++] = j[0];
            buffer[i++] = j[1];

            // Byte budget for the name area, counting separators, font-size bytes, length bytes
            // and text.
            var bytesLeft = 205;

            var numNames = file.AdvertisementNames.Count;

            if (numNames > 0)
            {
                for (Int32 t = 0; t < numNames; t++)
                {
                    YapDigiDeviceString name = file.AdvertisementNames[t];

                    if (name.Text != String.Empty)
                    {
                        j = name.Text.StringToBytes(this.CharacterEncoding);

                        var e = j.Length;

                        // Entries after the first are preceded by 0x0D, which the decoder reads as
                        // "another entry follows".
                        if (t > 0)
                        {
                            buffer[i++] = (Byte)0x0D;
                            bytesLeft--;
                        }

                        buffer[i++] = (Byte)GetFontSize(name.FontSize);
                        bytesLeft--;

                        // The length must fit in one byte, so text is cut at 255 bytes.
                        if (e > 255)
                            e = 255;

                        // Text that would overrun the budget is cut to one less than what remains.
                        // For example, with 8 bytes left after the font byte, 20 text bytes become
                        // 7, the length byte and text then use 8, and bytesLeft ends at 0.
                        if (e > bytesLeft)
                        {
                            e = bytesLeft - 1;
                        }

                        buffer[i++] = (Byte)e;

                        bytesLeft--;

                        for (Int32 f = 0; f < e; f++)
                        {
                            buffer[i++] = j[f];

                            bytesLeft--;
                        }
                    }

                    // Fewer than 4 bytes cannot hold a separator, a font byte, a length byte and
                    // one text byte, so no further names are added.
                    if (bytesLeft < 4)
                    {
                        break;
                    }
                }

                // End marker, written only when the list has at least one name. A record with no
                // names is just the 8-byte header.
                buffer[i++] = (Byte)0x0C;
            }

            // The length counts from the record's first byte, header included. One name "ABC" in a
            // one-byte encoding gives 8 + 1 + 1 + 3 + 1 = 14.
            j = (i - tmpI).IntToHexBigEndian(2);
            buffer[sizeI++] = j[0];
            buffer[sizeI] = j[1];
        }
    }
}
