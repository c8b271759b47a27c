/*
 * Encodes a YapDigiPrintFormat2File as the 28-byte record PrintFormat2Reader reads, starting at
 * offset size and advancing it. The length is patched into a reserved two-byte slot at the end. A
 * null Name is written as an empty field.
 */
using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PrintFormat2Writers
{
    internal sealed class PrintFormat2Writer : YapDigiSM5500AbstractEncodeJob
    {
        public PrintFormat2Writer(YapDigiAbstractDevice parent) : base(parent)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile save, ref byte[] data, ref int size)
        {
            YapDigiPrintFormat2File f = save as YapDigiPrintFormat2File;

            int startsAt = size;

            byte[] b = IntToBCD(f.PrintFormatNumber, 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];

            int size_antall_bytes_Tilbake = size;
            size++;
            size++;

            string s = f.Name ?? string.Empty;
            b = StringToBytes(s);
            int bLength = b.Length;
            for (int i = 0; i < 20; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }

            // Only the low byte of Status is kept; the zero after it is the high byte of the
            // little-endian status field the reader expects.
            data[size++] = (byte)f.Status;
            data[size++] = 0;


            // The length is 28 for this record.
            b = IntToHexBigEndian(size - startsAt, 2);
            data[size_antall_bytes_Tilbake++] = b[0];
            data[size_antall_bytes_Tilbake] = b[1];




        }
    }
}
