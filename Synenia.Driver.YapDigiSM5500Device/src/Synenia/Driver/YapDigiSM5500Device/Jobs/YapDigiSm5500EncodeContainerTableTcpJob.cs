/*
 * Writes a 10-byte container-table record at offset i in a caller-supplied buffer: a 4-byte BCD
 * table number, a 2-byte size slot, then a 4-byte BCD PLU number. It advances i past the record
 * and does no bounds check.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500EncodeContainerTableTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeContainerTableTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiContainerTableFile ct = supportedFile as YapDigiContainerTableFile;

            var index = i;

            // Container Table #
            byte[] tab = EncodeHelper.IntToBCD(ct.ContainerTableNumber, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            var indexInt = i;

            // Skipping two bytes reserves the size slot at indexInt, which is filled only after
            // the PLU number is written.
            i = i + 2;

            tab = EncodeHelper.IntToBCD(ct.PluNumber, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            //SIZE
            tab = EncodeHelper.IntToHexBigEndian(i - index, 2);
            // i - index is 10 for every record, because all three fields have a fixed width.
            buffer[indexInt++] = tab[0];
            buffer[indexInt] = tab[1];
        }
    }
}
