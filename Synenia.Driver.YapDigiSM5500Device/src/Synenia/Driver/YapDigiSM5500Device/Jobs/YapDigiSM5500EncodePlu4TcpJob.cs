/*
 * Writes a fixed 448-byte PLU 4 record into the caller's buffer at offset i and advances i past
 * it; the PLU 4 decode job reads the same layout. After the BCD PLU number comes a two-byte length
 * slot filled last, then a four-byte block with the flag byte in its second position. The label
 * address, BCD label format, image and temperature numbers and the commodity text in a fixed
 * 412-byte field follow.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to encode Yap Digi PLU 4 communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500EncodePlu4TcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodePlu4TcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Encode the Yap Digi PLU 4 communication job
        /// </summary>
        /// <param name="supportedFile"></param>
        /// <param name="buffer"></param>
        /// <param name="i"></param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // supportedFile must be a YapDigiPlu4File; otherwise item is null and the first member
            // access throws.
            YapDigiPlu4File item = supportedFile as YapDigiPlu4File;

            int start = i;

            byte[] bytes = EncodeHelper.IntToBCD(item.Plu4Number, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            // This slot is filled in once all fields are written; for this fixed layout the value
            // is always 448.
            int dataLengthPointer = i; i++; i++;

            // Each option sets its own bits, so adding them equals OR-ing them. For example,
            // UpdateElabel, SecondPriceBase 3 and Maintenance give 0x80 + 0x60 + 0x08 = 0xE8.
            byte flags = 0;

            if (item.UpdateElabel)
            {
                flags += 0b10000000;
            }
            // Only the values 1 to 3 set price-base bits. A value of 0, or any other value, leaves
            // bits 5 and 6 clear, which the decoder reads back as 0.
            if (item.SecondPriceBase == 1)
            {
                flags += 0b00100000;
            }
            if (item.SecondPriceBase == 2)
            {
                flags += 0b01000000;
            }
            if (item.SecondPriceBase == 3)
            {
                flags += 0b01100000;
            }
            if (item.TempMonitoring)
            {
                flags += 0b00010000;
            }
            if (item.Maintenance)
            {
                flags += 0b00001000;
            }

            bytes = EncodeHelper.ByteToHexLittleEndian(flags, 1);
            // The flag byte sits at offset 7, where the decoder looks for it; offsets 6, 8 and 9
            // are written as zero.
            buffer[i++] = 0;
            buffer[i++] = bytes[0];
            buffer[i++] = 0;
            buffer[i++] = 0;

            bytes = EncodeHelper.IntToHexLittleEndian(item.ElabelAddress, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToBCD(item.ElabelFormat, 2);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];

            bytes = EncodeHelper.IntToBCD(item.ElabelImage1, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToBCD(item.ElabelImage2, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToBCD(item.ElabelImage3, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToBCD(item.ElabelMinTemperature, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToBCD(item.ElabelMaxTemperature, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.StringToBytes(item.ElabelCommodity, base.CharacterEncoding);
            int length = bytes.Length;
            // Commodity text longer than 412 bytes is cut. For shorter text, the loop skips the
            // remaining bytes without writing them, so they are zero only if the buffer was
            // zeroed, and only then can the decoder trim them away.
            for (int j = 0; j < 412; j++)
            {
                if (j < length)
                {
                    buffer[i++] = bytes[j];
                }
                else
                {
                    i++;
                }
            }
            bytes = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[dataLengthPointer++] = bytes[0];
            buffer[dataLengthPointer] = bytes[1];

        }
    }
}
