/*
 * Decodes a print format 3 record from a byte array into a file object. The layout is a four-byte
 * BCD format number, two skipped bytes, then twenty four-byte big-endian linked text numbers, 86
 * bytes in all. Any exception while reading, such as a too-short input, marks the file corrupted
 * instead of propagating.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    public class YapDigiSm5500DecodePrintFormat3TcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSm5500DecodePrintFormat3TcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiPrintFormat3File file = new YapDigiPrintFormat3File();
            int i = 0;
            try
            {
                byte[] byteSeq = new byte[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                file.PrintFormatNumber = EncodeHelper.BCDToInt(byteSeq);
                // These two bytes are where the format 3 encoder writes the record length, and
                // decoding ignores them.
                _ = bytes[i++];
                _ = bytes[i++];
                for (int linkIndex = 0; linkIndex < 20; linkIndex++)
                {
                    byteSeq = new byte[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                    file.LinkedTexts[linkIndex] = EncodeHelper.HexBigEndianToInt(byteSeq);
                }
            }
            catch (System.Exception e)
            {
                file.IsCorrupted = true;
                // Keeps the read offset at failure; i has already moved past the byte whose read
                // threw.
                file.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }
            return file;
        }
    }
}
