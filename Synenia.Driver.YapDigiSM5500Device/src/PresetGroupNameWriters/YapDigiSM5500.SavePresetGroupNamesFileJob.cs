/*
 * Encodes a YapDigiPresetGroupNameFile into the caller's buffer at offset size, in the 508-byte
 * layout PresetGroupNameReader decodes, and advances size past it. A two-byte length slot is
 * reserved after the group number and filled last, once the record's full length is known. The
 * caller must pass a buffer with at least 508 bytes free from size. save must be a
 * YapDigiPresetGroupNameFile, because the as cast gives null otherwise and the first field access
 * throws.
 */
using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PresetGroupNameWriters
{
    internal sealed class PresetGroupNameWriter : YapDigiSM5500AbstractEncodeJob
    {
        public PresetGroupNameWriter(YapDigiAbstractDevice parent) : base(parent)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile save, ref byte[] data, ref int size)
        {
            YapDigiPresetGroupNameFile f = save as YapDigiPresetGroupNameFile;

            // startsAt marks the record start, so the length written at the end covers the whole
            // record, header included.
            int startsAt = size;


            byte[] b = IntToBCD(f.PresetGroupNumber, 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];
            // Position of the two length bytes, skipped now and patched at the end.
            int size_antall_bytes_Tilbake = size;
            size++;
            size++;
            data[size++] = (byte)f.Status;
            // Pad byte after the status, which the reader skips.
            data[size++] = 0;

            string s = f.Name;
            b = StringToBytes(s);
            int bLength = b.Length;
            
            for (int i = 0; i < 100; ++i)
            {
                // Each name is copied into a fixed 100-byte field. Longer byte sequences are cut
                // at 100, and shorter ones leave the remaining bytes untouched, so those are zero
                // only if the buffer was already zero there.
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }
            s = f.Name1;
            b = StringToBytes(s);
            bLength = b.Length;
            for (int i = 0; i < 100; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }
            s = f.Name2;
            b = StringToBytes(s);
            bLength = b.Length;
            for (int i = 0; i < 100; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }
            s = f.Name3;
            b = StringToBytes(s);
            bLength = b.Length;
            for (int i = 0; i < 100; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }
            s = f.Name4;
            b = StringToBytes(s);
            bLength = b.Length;
            for (int i = 0; i < 100; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }



            // The length is size minus startsAt, 508 for this layout, written big-endian into the
            // reserved slot.
            b = IntToHexBigEndian(size - startsAt, 2);
            data[size_antall_bytes_Tilbake++] = b[0];
            data[size_antall_bytes_Tilbake] = b[1];




        }
    }
}
