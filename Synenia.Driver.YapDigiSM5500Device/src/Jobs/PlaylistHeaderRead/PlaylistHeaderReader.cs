/*
 * Decodes a playlist header: BCD playlist number, two-byte big-endian size, then up to 100 bytes
 * of name. The size counts the whole record from its first byte, as PlaylistHeaderWriter writes
 * it, so the name length is derived from it.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.PlaylistHeaderRead
{
    internal sealed class PlaylistHeaderReader : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public PlaylistHeaderReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] req)
        {
            YapDigiPlaylistHeaderFile form = new YapDigiPlaylistHeaderFile();
            int i = 0;
            try
            {
                form.PlaylistNumber = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var dataSize = (req[i++] << 8) + req[i++];
                int max = 100;
                // i is 6 here, so a size of 26 yields a 20-byte name. A size below 6 makes max
                // negative, and the array allocation then throws, which marks the result
                // corrupted.
                if (max > (dataSize - i))
                {
                    max = (dataSize - i);
                }
                var data = new byte[max];
                for (int j = 0; j < max; j++)
                {
                    data[j] = req[i++];
                }
                var str = BytesToString(data);
                form.PlaylistName = str.TrimEnd('\0');
            }
            catch (Exception ex)
            {
                form.IsCorrupted = true;
                form.CorruptedInfo = "i: " + i + " - " + Convert.ToString(ex);
            }
            return form;
        }
    }
}
