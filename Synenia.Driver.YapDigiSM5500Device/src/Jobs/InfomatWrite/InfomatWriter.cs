/*
 * Encodes a YapDigiInfomatFile into resp at i as a 90-byte record in the order InfomatReader
 * decodes. The order is: BCD number, size slot, 32-byte name and IP address fields, then BCD port,
 * manual playlist, flags, auto and second playlist. The size slot is reserved after the number and
 * filled at the end with the record length. i ends just past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.InfomatWrite
{
    internal sealed class InfomatWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public InfomatWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile reference, ref byte[] resp, ref int i)
        {
            YapDigiInfomatFile form = reference as YapDigiInfomatFile;
            int start = i;

            // 4b, info number
            var fieldBytes = IntToBCD(form.Number, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;

            // 32b, name
            var str = form.Name.Text;
            fieldBytes = StringToBytes(str);
            var max = fieldBytes.Length;
            // Text longer than 32 bytes is cut. Shorter text leaves the remaining bytes as they
            // are in resp, and the reader strips them only when they are zero.
            for (int j = 0; j < 32; j++)
            {
                if (j < max)
                {
                    resp[i++] = fieldBytes[j];
                }
                else
                {
                    i++;
                }
            }

            // 32b, ipAddress
            str = form.IpAddress;
            fieldBytes = StringToBytes(str);
            max = fieldBytes.Length;
            for (int j = 0; j < 32; j++)
            {
                if (j < max)
                {
                    resp[i++] = fieldBytes[j];
                }
                else
                {
                    i++;
                }
            }

            // 4b, port
            fieldBytes = IntToBCD(form.Port, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 4b, manual playlist number
            fieldBytes = IntToBCD(form.PlaylistManual, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 4b, data
            var data = (int)form.DisplayType | (int)form.Status |
                (int)form.PlaylistStatus | (int)form.FileStatus;
            fieldBytes = IntToBCD(data, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 4b, auto playlist number
            fieldBytes = IntToBCD(form.PlaylistAuto, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 4b, second playlist number
            fieldBytes = IntToBCD(form.SecondPlaylist, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // Always 4 + 2 + 32 + 32 + 5 × 4 = 90, stored big-endian in the reserved slot.
            fieldBytes = IntToHexBigEndian(i - start, 2);
            resp[idx++] = fieldBytes[0];
            resp[idx] = fieldBytes[1];
        }
    }
}
