/*
 * Writes a YapDigiPrintFormat4File into a caller-owned buffer starting at i, advancing i past the
 * record. It writes the BCD format number, reserves two length bytes, jumps over blocks it does
 * not write, and emits two 8-byte price fields. It then back-fills the length bytes with the
 * record's total size.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    public class YapDigiSM5500EncodePrintFormat4TCPJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSM5500EncodePrintFormat4TCPJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // supportedFile must be a YapDigiPrintFormat4File, or the as cast yields null and the
            // first property access throws.
            var printFormatFile = supportedFile as YapDigiPrintFormat4File;
            var tempStart = i;

            var dotsHorizontal = Device.DotsHorizontal;
            var dotsVertical = Device.DotsVertical;

            var tmpBytes = EncodeHelper.IntToBCD(printFormatFile.PrintFormatNumber, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            // This remembers where the 2-byte length goes, since the length is only known once the
            // record is complete.
            var totalLength2 = i;
            i++;
            i++;

            // Skipped blocks are not written, so they keep whatever the buffer already held.
            i += 12; // LINE 1 BARCODE POSITION
            i += 12; // LINE 2 BARCODE POSITION
            i += 12; // LINE 3 BARCODE POSITION
            i += 12; // LINE 4 BARCODE POSITION
            i += 12; // LINE 5 BARCODE POSITION
            i += 12; // LINE 6 BARCODE POSITION
            i += 12; // LINE 7 BARCODE POSITION
            i += 12; // LINE 8 BARCODE POSITION
            i += 12; // LINE 9 BARCODE POSITION
            i += 12; // LINE 10 BARCODE POSITION

            i += 8; // Font Setting
            i += 8;
            i += 8;
            i += 8;
            i += 8;
            i += 8;
            i += 8;
            i += 8;
            i += 8;

            tmpBytes = PrintFormatFieldToBytes(printFormatFile.OriginalMemberUnitPrice, YapDigiSMTCPPrintFormatFieldTypes.Extra, dotsHorizontal, dotsVertical);
            for (var j = 0; j < 8; j++)
            {
                buffer[i++] = tmpBytes[j];
            }

            tmpBytes = PrintFormatFieldToBytes(printFormatFile.MemberUnitPrice, YapDigiSMTCPPrintFormatFieldTypes.Extra, dotsHorizontal, dotsVertical);
            for (var j = 0; j < 8; j++)
            {
                buffer[i++] = tmpBytes[j];
            }

            // The trailing 8 bytes are reserved without being written, and the decoder does not
            // read them.
            i += 8;

            // The length counts from tempStart, including the number and length bytes:
            // 4+2+120+72+8+8+8 = 222, written big-endian as 0x00 0xDE.
            tmpBytes = EncodeHelper.IntToHexBigEndian(i - tempStart, 2);
            buffer[totalLength2++] = tmpBytes[0];
            buffer[totalLength2] = tmpBytes[1];
        }
    }
}
