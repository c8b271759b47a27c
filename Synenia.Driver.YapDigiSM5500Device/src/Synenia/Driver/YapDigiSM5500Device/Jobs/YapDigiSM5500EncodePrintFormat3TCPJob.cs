/*
 * Writes a print format 3 record into a caller-owned buffer at the caller's cursor, using the
 * decoder's layout, and leaves the cursor just past the record. The buffer needs room for 6 bytes
 * plus 4 per linked text.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    using Synenia.Driver.YapDigiFiles;
    
    public class YapDigiSM5500EncodePrintFormat3TCPJob : YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractEncodeJob
    {        
        public YapDigiSM5500EncodePrintFormat3TCPJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var printFormatFile = supportedFile as YapDigiPrintFormat3File;

            // The record start is kept so that the size counts every byte written, including the
            // header.
            int actualRow = i;

            byte[] printFormatBytes = IntToBCD(printFormatFile.PrintFormatNumber, 4);
            buffer[i++] = printFormatBytes[0];
            buffer[i++] = printFormatBytes[1];
            buffer[i++] = printFormatBytes[2];
            buffer[i++] = printFormatBytes[3];

            // Two bytes are reserved here and filled in only after the linked texts, because their
            // count sets the size.
            int dataSizeIndex = i++;
            i++;

            foreach (int linkedText in printFormatFile.LinkedTexts)
            {
                SetLinkedText(buffer, ref i, linkedText);
            }

            // With 20 linked texts the size is 4 + 2 + 20 × 4 = 86.
            byte[] dataSize = IntToHexBigEndian(i - actualRow, 2);
            buffer[dataSizeIndex++] = dataSize[0];
            buffer[dataSizeIndex] = dataSize[1];
        }

        private void SetLinkedText(byte[] buffer, ref int i, int text)
        {
            byte[] textBytes = IntToHexBigEndian(text, 4);
            buffer[i++] = textBytes[0];
            buffer[i++] = textBytes[1];
            buffer[i++] = textBytes[2];
            buffer[i++] = textBytes[3];
        }
    }
}
