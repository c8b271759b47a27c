/*
 * Encodes a YapDigiPlaylistHeaderFile at i as a BCD playlist number, a two-byte size slot and the
 * playlist name, then fills the slot with the record length.
 */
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

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] resp, ref int i)
        {
            YapDigiPlaylistHeaderFile data = supportedFile as YapDigiPlaylistHeaderFile;
            int start = i;

            // 4b, playlist number
            var fieldBytes = IntToBCD(data.PlaylistNumber, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;

            // 100b, name
            var str = Path.GetFileName(data.PlaylistName);
            fieldBytes = StringToBytes(str);
            var max = fieldBytes.Length;
            // The name is not padded: i advances only for bytes actually written. The record is
            // therefore 6 bytes plus at most 100 of name, and the stored size tells
            // PlaylistHeaderReader how much name to read.
            for (int j = 0; j < 100; j++)
            {
                if (j < max)
                {
                    resp[i++] = fieldBytes[j];
                }
            }
            fieldBytes = IntToHexBigEndian(i - start, 2);
            resp[idx++] = fieldBytes[0];
            resp[idx] = fieldBytes[1];
        }
    }
}
