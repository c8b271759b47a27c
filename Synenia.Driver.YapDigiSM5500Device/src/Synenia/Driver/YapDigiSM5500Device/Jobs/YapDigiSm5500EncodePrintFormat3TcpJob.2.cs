/*
 * Writes a print format 3 record into the caller's buffer at i, and advances i past it. It writes
 * a BCD format number and reserves two bytes for the length. Each linked text number then goes out
 * as four big-endian bytes, and the record length is back-filled at the end.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    public class YapDigiSm5500EncodePrintFormat3TcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSm5500EncodePrintFormat3TcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiPrintFormat3File file = supportedFile as YapDigiPrintFormat3File;
            int dataLinkIndex = i;
            byte[] numberBytes = EncodeHelper.IntToBCD(file.PrintFormatNumber, 4);
            buffer[i++] = numberBytes[0];
            buffer[i++] = numberBytes[1];
            buffer[i++] = numberBytes[2];
            buffer[i++] = numberBytes[3];
            int dataLengthIndex = i;
            i++;
            i++;
            // Every entry of LinkedTexts is written, so the record grows four bytes per entry,
            // while the decoder reads exactly twenty.
            foreach (int linkTextNumber in file.LinkedTexts)
            {
                WriteToBuffer(buffer, ref i, linkTextNumber);
            }
            // With twenty links the length is 4 + 2 + 20 * 4 = 86, counted from the format number.
            numberBytes = EncodeHelper.IntToHexBigEndian(i - dataLinkIndex, 2);
            buffer[dataLengthIndex++] = numberBytes[0];
            buffer[dataLengthIndex] = numberBytes[1];

        }
        /// <summary>
        /// Writes one value as four big-endian bytes at i and advances i by four; the buffer must
        /// have room.
        /// </summary>
        private void WriteToBuffer(byte[] buffer, ref int i, int linkedTextNumber)
        {
            byte[] numberBytes = EncodeHelper.IntToHexBigEndian(linkedTextNumber, 4);
            buffer[i++] = numberBytes[0];
            buffer[i++] = numberBytes[1];
            buffer[i++] = numberBytes[2];
            buffer[i++] = numberBytes[3];

        }

    }
}
