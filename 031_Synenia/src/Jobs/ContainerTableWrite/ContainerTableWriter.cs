using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ContainerTableWrite
{
    internal sealed class ContainerTableWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public ContainerTableWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Writes the record at offset i and leaves i just past it, so the caller can append
        /// further records.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile time, ref byte[] resp, ref int i)
        {
            YapDigiContainerTableFile data = time as YapDigiContainerTableFile;
            int start = i;

            // 4b, container table number
            var b = IntToBCD(data.ContainerTableNumber, 4);
            resp[i++] = b[0];
            resp[i++] = b[1];
            resp[i++] = b[2];
            resp[i++] = b[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;

            // 4b, PLU number
            b = IntToBCD(data.PluNumber, 4);
            resp[i++] = b[0];
            resp[i++] = b[1];
            resp[i++] = b[2];
            resp[i++] = b[3];

            // The size counts the whole record including number and size fields, e.g. 4 + 2 + 4 =
            // 10.
            b = IntToHexBigEndian(i - start, 2);
            resp[idx++] = b[0];
            resp[idx] = b[1];
        }
    }
}
