/*
 * Writes a print format 2 record into the caller's buffer starting at i, and advances i past it.
 * It writes a BCD format number, reserves two bytes for the length, then writes a fixed 20-byte
 * name, a status byte and a zero byte. It fills in the length last, once the record size is known.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500EncodePrintFormat2TcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodePrintFormat2TcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiPrintFormat2File file = supportedFile as YapDigiPrintFormat2File;
            // Start of the record, kept so the length computed at the end covers the format number
            // too.
            int dataLinkIndex = i;
            byte[] numberBytes = EncodeHelper.IntToBCD(file.PrintFormatNumber, 4);
            buffer[i++] = numberBytes[0];
            buffer[i++] = numberBytes[1];
            buffer[i++] = numberBytes[2];
            buffer[i++] = numberBytes[3];
            // Position of the two-byte length field, skipped now and back-filled after the body is
            // written.
            int dataLengthIndex = i;
            i++;
            i++;
            numberBytes = EncodeHelper.StringToBytes(file.Name ?? string.Empty, CharacterEncoding);
            int len = numberBytes.Length;
            // The name always takes exactly 20 bytes: longer encodings are cut off, and shorter
            // ones leave the remaining positions as the buffer already holds them.
            for (int j = 0; j < 20; j++)
            {
                if (j < len)
                {
                    buffer[i++] = numberBytes[j];
                }
                else
                {
                    i++;
                }
            }
            buffer[i++] = (byte)file.Status;
            buffer[i++] = 0;
            // The length runs from the format number through the trailing zero, so it is always 4
            // + 2 + 20 + 2 = 28, written big-endian.
            numberBytes = EncodeHelper.IntToHexBigEndian(i - dataLinkIndex, 2);
            buffer[dataLengthIndex++] = numberBytes[0];
            buffer[dataLengthIndex] = numberBytes[1];

        }

    }
}
