using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.PlaylistHeaderWrite
{
    internal sealed class PlaylistHeaderWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public PlaylistHeaderWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Unlike the other writers, the name is not padded, so the record length depends on the
        /// name length, up to 100 bytes.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile time, ref byte[] resp, ref int i)
        {
            YapDigiPlaylistHeaderFile data = time as YapDigiPlaylistHeaderFile;
            int start = i;

            // 4b, playlist number
            var b = IntToBCD(data.PlaylistNumber, 4);
            resp[i++] = b[0];
            resp[i++] = b[1];
            resp[i++] = b[2];
            resp[i++] = b[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;

            // 100b, name
            var str = Path.GetFileName(data.PlaylistName);
            b = StringToBytes(str);
            var max = b.Length;
            for (int j = 0; j < 100; j++)
            {
                if (j < max)
                {
                    resp[i++] = b[j];
                }
            }
            // The size includes the 6 header bytes, so the reader gets back exactly the name
            // bytes.
            b = IntToHexBigEndian(i - start, 2);
            resp[idx++] = b[0];
            resp[idx] = b[1];
        }
    }
}
