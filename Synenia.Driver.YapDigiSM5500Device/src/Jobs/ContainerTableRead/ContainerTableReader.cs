/*
 * Decodes a container table record from a byte array into a YapDigiContainerTableFile: four BCD
 * bytes of table number, a two-byte big-endian size, then four BCD bytes of PLU number. This is
 * the same layout ContainerTableWriter produces. A failed read marks the result corrupted instead
 * of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ContainerTableRead
{
    internal sealed class ContainerTableReader : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public ContainerTableReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] req)
        {
            YapDigiContainerTableFile form = new YapDigiContainerTableFile();
            int i = 0;
            try
            {
                form.ContainerTableNumber = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var dataSize = (req[i++] << 8) + req[i++];
                form.PluNumber = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
            }
            catch (Exception ex)
            {
                form.IsCorrupted = true;
                // i is one past the index that failed, because each req[i++] moves i on before the
                // access; a 7-byte req fails at index 7 and records i: 8.
                form.CorruptedInfo = "i: " + i + " - " + Convert.ToString(ex);
            }
            return form;
        }
    }
}
