/*
 * Writes one scrolling message record into the caller's buffer at cursor i and leaves i just past
 * it: a four-byte BCD message number, a two-byte size slot, a text length byte and a fixed
 * 101-byte text field.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeScrollingMessageTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Initializes a new instance of the YapDigiSMTCPEncodeScrollingMessageTcpJob class.
        /// </summary>
        public YapDigiSMTCPEncodeScrollingMessageTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiScrollingMessageFile msgFile = supportedFile as YapDigiScrollingMessageFile;

            int len;

            int idx = i;

            byte[] b = EncodeHelper.IntToBCD(msgFile.ScrollMessageNumber, 4);
            buffer[i++] = b[0];
            buffer[i++] = b[1];
            buffer[i++] = b[2];
            buffer[i++] = b[3];

            // Reserve the size slot now and fill it in at the end, once the record is complete.
            int lenIdx = i;
            i++;
            i++;

            b = EncodeHelper.StringToBytes(msgFile.ScrollMessageData, this.CharacterEncoding);

            len = b.Length > 101 ? 101 : b.Length;
            buffer[i++] = (byte)len;

            // Bytes past len are skipped, not written, so they keep whatever the buffer already
            // held.
            for (int j = 0; j < 101; j++)
            {
                if (j < len)
                    buffer[i++] = b[j];
                else
                    i++;
            }

            // The size spans the whole record from idx, so it is always 4+2+1+101 = 108.
            b = EncodeHelper.IntToHexBigEndian(i - idx, 2);
            buffer[lenIdx++] = b[0];
            buffer[lenIdx] = b[1];
        }
    }
}
