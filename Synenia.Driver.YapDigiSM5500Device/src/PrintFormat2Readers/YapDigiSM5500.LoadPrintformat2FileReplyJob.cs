/*
 * Decodes a print format record into a YapDigiPrintFormat2File, using the 28-byte layout
 * PrintFormat2Writer produces. The record holds a 4-byte BCD number, a 2-byte length, a 20-byte
 * NUL-padded name and a 2-byte little-endian status. Any exception during the reads, such as a
 * reply under 28 bytes, is caught. The record is then returned with IsCorrupted set and the offset
 * and exception text in CorruptedInfo.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PrintFormat2Readers
{
    internal sealed class PrintFormat2Reader : YapDigiSM5500AbstractDecodeJob
    {
        public PrintFormat2Reader(YapDigiAbstractDevice parent) : base(parent)
        {

        }
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPrintFormat2File load = new YapDigiPrintFormat2File();
            int i = 0; // Igangsett startindeks
            try
            {
                byte[] b = new byte[4];// 1 int

                b[0] = data[i++];
                b[1] = data[i++];
                b[2] = data[i++];
                b[3] = data[i++];
                load.PrintFormatNumber = BCDToInt(b);
                int iNoOfBytes = (data[i++] << 8) + (data[i++]);

                string s = string.Empty;
                b = new byte[20];
                for (int j = 0; j < 20; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.Name = s.TrimEnd('\0');

                b = new byte[2];// 1 int
                b[0] = data[i++];
                b[1] = data[i++];
                // The writer stores status as one byte plus a zero, which reads back here
                // unchanged for status values 0 to 255.
                load.Status = HexLittleEndianToInt(b);
            }
            catch (Exception e)
            {
                load.IsCorrupted = true;
                load.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return load;
        }

    }
}
