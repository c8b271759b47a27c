/*
 * Encodes a logo record at the caller's position in a shared buffer: a 4-byte BCD logo number, a
 * 2-byte length placeholder, then the bytes from EncodeHelper.BitmapToBytes. After the bitmap
 * bytes, the placeholder is filled with the record's total length and i is left just past the
 * record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeLogoTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodeLogoTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var logo = supportedFile as YapDigiLogoFile;

            int index = i;

            byte[] temp = EncodeHelper.IntToBCD(logo.LogoNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            int beginOfLengthData = i;
            ++i; // length high
            ++i; // length low

            byte noOfBits;
            // A clone of the bitmap is passed, so the helper works on its own copy rather than on
            // the file's image.
            temp = EncodeHelper.BitmapToBytes((System.Drawing.Bitmap)logo.LogoData.Clone(), out noOfBits, true);
            for (int c = 0; c < temp.Length; ++c)
            {
                buffer[i++] = temp[c];
            }

            // The length counts from the logo number onward, so 100 bitmap bytes give 4 + 2 + 100
            // = 106, written high byte first.
            temp = EncodeHelper.IntToHexBigEndian(i - index, 2);
            buffer[beginOfLengthData++] = temp[0];
            buffer[beginOfLengthData] = temp[1];
        }
    }
}
