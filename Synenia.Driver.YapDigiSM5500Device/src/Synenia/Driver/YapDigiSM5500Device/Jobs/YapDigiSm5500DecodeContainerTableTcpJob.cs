/*
 * Decodes a 10-byte container-table record into a YapDigiContainerTableFile: a 4-byte BCD table
 * number, two skipped bytes and a 4-byte BCD PLU number, in the order
 * YapDigiSm5500EncodeContainerTableTcpJob writes them.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Jobs;


namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500DecodeContainerTableTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeContainerTableTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiContainerTableFile ct = new YapDigiContainerTableFile();

            int i = 0;

            try
            {
                // Container Table Nb
                byte[] tabBcd = { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                ct.ContainerTableNumber = EncodeHelper.BCDToInt(tabBcd);

                // Attributes
                i++;
                // The skipped pair is where the encoder stores the record size, and it is not
                // compared with the array length.
                i++;

                // PLU
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                ct.PluNumber = EncodeHelper.BCDToInt(tabBcd);
            }
            catch (System.Exception ex)
            {
                ct.IsCorrupted = true;
                // A short array lands here with i one past the missing offset: a 6-byte record
                // fails at offset 6 and reports i: 7.
                ct.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return ct;
        }
    }
}
