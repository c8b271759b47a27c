/*
 * Decodes a print format 3 record: a 4-byte print format number, a 2-byte big-endian size and then
 * 20 linked-text numbers of 4 bytes each, 86 bytes in all. A buffer that is too short throws,
 * which marks the file corrupted and records the offset reached; values read before the failure
 * are kept.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    using System;
    using Synenia.Driver.YapDigiFiles;

    public class YapDigiSM5500DecodePrintFormat3TCPJob : YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSM5500DecodePrintFormat3TCPJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiPrintFormat3File printFormatFile = new YapDigiPrintFormat3File();

            int i = 0;
            try
            {
                byte[] printFormatNumberBytes = new byte[4];
                printFormatNumberBytes[0] = bytes[i++];
                printFormatNumberBytes[1] = bytes[i++];
                printFormatNumberBytes[2] = bytes[i++];
                printFormatNumberBytes[3] = bytes[i++];

                printFormatFile.PrintFormatNumber = BCDToInt(printFormatNumberBytes);

                // The size is the high byte times 256 plus the low byte, so 0x00 0x56 gives 86,
                // the same length the encoder back-fills.
                int dataSize = (bytes[i++] << 8) + bytes[i++];

                // The count is fixed at 20, so LinkedTexts must hold at least 20 slots.
                for (int linkedTextIndex = 0; linkedTextIndex < 20; linkedTextIndex++)
                {
                    byte[] linkedTextBytes = new byte[4];
                    linkedTextBytes[0] = bytes[i++];
                    linkedTextBytes[1] = bytes[i++];
                    linkedTextBytes[2] = bytes[i++];
                    linkedTextBytes[3] = bytes[i++];

                    printFormatFile.LinkedTexts[linkedTextIndex] = HexBigEndianToInt(linkedTextBytes);
                }
            }
            catch (Exception e)
            {
                printFormatFile.IsCorrupted = true;
                printFormatFile.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return printFormatFile;
        }
    }
}
