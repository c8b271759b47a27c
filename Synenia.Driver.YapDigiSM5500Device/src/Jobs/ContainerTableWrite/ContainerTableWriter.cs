/*
 * Encodes a YapDigiContainerTableFile into resp starting at i as a ten-byte record: BCD table
 * number, a two-byte size slot, then BCD PLU number. The size slot is reserved first and filled
 * last, once the record length is known. i is left just past the record for the caller's next
 * write.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ContainerTableWrite
{
    internal sealed class ContainerTableWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public ContainerTableWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] resp, ref int i)
        {
            YapDigiContainerTableFile data = supportedFile as YapDigiContainerTableFile;
            // start marks the record's first byte so the size counts the whole record, header
            // included.
            int start = i;

            // 4b, container table number
            var fieldBytes = IntToBCD(data.ContainerTableNumber, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;

            // 4b, PLU number
            fieldBytes = IntToBCD(data.PluNumber, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // Always 4 + 2 + 4 = 10 here, written big-endian into the two reserved bytes.
            fieldBytes = IntToHexBigEndian(i - start, 2);
            resp[idx++] = fieldBytes[0];
            resp[idx] = fieldBytes[1];
        }
    }
}
