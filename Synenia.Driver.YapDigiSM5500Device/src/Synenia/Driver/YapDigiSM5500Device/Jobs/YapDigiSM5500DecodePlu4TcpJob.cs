/*
 * Reads a fixed 448-byte PLU 4 record from the start of a byte array into a YapDigiPlu4File, and
 * is the inverse of the PLU 4 encode job. Fields are read in wire order through one running offset
 * i. The order is a BCD record number, two skipped bytes, a four-byte block holding the flag byte,
 * the label address, the BCD label format, three image numbers, two temperatures, and a 412-byte
 * commodity text. Any exception while reading, such as one from a too-short array, is caught. The
 * partly filled file is then returned marked as corrupted instead of the exception being thrown.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to decode Yap Digi PLU 4 communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlu4TcpJob : YapDigiSM5500AbstractDecodeJob
    {

        public YapDigiSm5500DecodePlu4TcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Decode the Yap Digi PLU 4 communication job
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Created before the try, so fields decoded before a failure stay on the returned
            // file.
            YapDigiPlu4File supportedFile = new YapDigiPlu4File();

            // Declared outside the try so the catch can report how far decoding got.
            int i = 0;
            try
            {
                byte[] value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.Plu4Number = EncodeHelper.BCDToInt(value);

                // Offsets 4 and 5 are where the encode job writes the record length; the decoder
                // reads past them without checking them.
                byte reserved1 = bytes[i++];
                byte reserved2 = bytes[i++];

                // Offsets 6 to 9 form a four-byte block in which only offset 7, the flag byte,
                // carries data; the other three are skipped.
                value = new byte[1];
                i++;
                value[0] = bytes[i++];
                i++;
                i++;

                byte flags = value[0];
                // Bit 7 sets UpdateElabel, bits 6 and 5 together give SecondPriceBase from 0 to 3,
                // bit 4 is temperature monitoring and bit 3 is maintenance.
                if ((flags & 0b10000000) == 0b10000000)
                {
                    supportedFile.UpdateElabel = true;
                }
                // The price-base checks run in order and the last match wins. For flag byte 0xE8,
                // bits 6 and 5 are both set, so the value goes 0, 1, 2 and ends at 3.
                if ((flags & 0b00000000) == 0b00000000)
                {
                    supportedFile.SecondPriceBase = 0;
                }
                if ((flags & 0b00100000) == 0b00100000)
                {
                    supportedFile.SecondPriceBase = 1;
                }
                if ((flags & 0b01000000) == 0b01000000)
                {
                    supportedFile.SecondPriceBase = 2;
                }
                if ((flags & 0b01100000) == 0b01100000)
                {
                    supportedFile.SecondPriceBase = 3;
                }
                if ((flags & 0b00010000) == 0b00010000)
                {
                    supportedFile.TempMonitoring = true;
                }
                if ((flags & 0b00001000) == 0b00001000)
                {
                    supportedFile.Maintenance = true;
                }

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                // Offsets 10 to 13; this is the only multi-byte field in the record that is not
                // read as BCD.
                supportedFile.ElabelAddress = EncodeHelper.HexLittleEndianToInt(value);

                value = new byte[2];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                // Offsets 14 and 15; the image and temperature numbers that follow each take four
                // BCD bytes, up to offset 35.
                supportedFile.ElabelFormat = EncodeHelper.BCDToInt(value);

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ElabelImage1 = EncodeHelper.BCDToInt(value);

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ElabelImage2 = EncodeHelper.BCDToInt(value);

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ElabelImage3 = EncodeHelper.BCDToInt(value);

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ElabelMinTemperature = EncodeHelper.BCDToInt(value);

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ElabelMaxTemperature = EncodeHelper.BCDToInt(value);

                string decodedString = string.Empty;
                // The commodity text fills the fixed tail at offsets 36 to 447. The encoder leaves
                // unused bytes as zero, and TrimEnd removes the resulting NULs.
                value = new byte[412];
                for (int z = 0; z < 412; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.ElabelCommodity = decodedString.TrimEnd('\0');
            }
            catch (Exception e)
            {
                // The message joins the offset reached with the exception text. For example, a
                // 40-byte array fails at index 40, inside the commodity loop.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            // A file is returned on both paths, so callers must check IsCorrupted to tell a full
            // decode from a partial one.
            return supportedFile;
        }

    }
}
