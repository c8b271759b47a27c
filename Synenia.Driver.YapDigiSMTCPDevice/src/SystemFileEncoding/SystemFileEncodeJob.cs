/*
 * Encodes a YapDigiSystemFile as a fixed record: a 4-byte number field, a 2-byte length, a padding
 * byte, a BCD date, two padding bytes and a BCD time. Writing starts at the caller's
 * bufferPosition and advances it through the ref parameter, so records can follow one another in
 * the buffer.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpSystemFileEncoding
{
    internal sealed class SystemFileEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        public SystemFileEncodeJob(YapDigiAbstractDevice deviceHandler)
            : base(deviceHandler)
        {

        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] buffer, ref int bufferPosition)
        {
            YapDigiSystemFile currentFile = file as YapDigiSystemFile;
            int startBuffer = bufferPosition;

            buffer[bufferPosition++] = 0x00;
            buffer[bufferPosition++] = 0x00;
            buffer[bufferPosition++] = 0x00;
            buffer[bufferPosition++] = 0xff;
            // Reserves the length slot, which is filled only at the end, once the record size is
            // known.
            int offsetPosition = bufferPosition;
            bufferPosition++;
            bufferPosition++;
            buffer[bufferPosition++] = 0x00;

            byte[] Temp = StringToBCD(currentFile.SystemDateTime.ToString("ddMMyy"), 3);
            buffer[bufferPosition++] = Temp[0];
            buffer[bufferPosition++] = Temp[1];
            buffer[bufferPosition++] = Temp[2];

            buffer[bufferPosition++] = 0x00;
            buffer[bufferPosition++] = 0x00;

            Temp = StringToBCD(currentFile.SystemDateTime.ToString("HHmm"), 2);
            buffer[bufferPosition++] = Temp[0];
            buffer[bufferPosition++] = Temp[1];

            // Back-patches the record length, big-endian, counted from startBuffer; with this
            // fixed layout it is always 4+2+1+3+2+2 = 14.
            Temp = IntToHexBigEndian(bufferPosition - startBuffer, 2);
            buffer[offsetPosition++] = Temp[0];
            buffer[offsetPosition] = Temp[1];
        }
    }
}
