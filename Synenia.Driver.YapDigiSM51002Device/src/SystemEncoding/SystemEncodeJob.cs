/*
 * Writes a system record for a YapDigiSystemFile into the caller's buffer, starting at position
 * and advancing position by 12. The layout matches the one SystemDecodeJob reads: BCD code, a
 * 2-byte length, time, then date.
 */
namespace SystemEncoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;

    internal sealed class SystemEncodeJob : EncodeJobs.EncodeJobBase
    {
        public SystemEncodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] buffer, ref int position)
        {
            // The cast yields null for any other file type, which then fails on the first property
            // access, so callers must pass a YapDigiSystemFile.
            YapDigiSystemFile systemFile = file as YapDigiSystemFile;

            int start = position;

            byte[] bytes = IntToBCD((int)(systemFile.SystemCode + 1), 4);

            buffer[position++] = bytes[0];
            buffer[position++] = bytes[1];
            buffer[position++] = bytes[2];
            buffer[position++] = bytes[3];

            // Two bytes are reserved for the record length and filled in last, once the record
            // size is known.
            int lengthPosition = position;

            position++;
            position++;

            // Time is written as the integer HHmm in two BCD bytes; 09:30 becomes "0930", then
            // 930.
            bytes = IntToBCD(int.Parse(systemFile.SystemDateTime.ToString("HHmm")), 2);

            buffer[position++] = bytes[0];
            buffer[position++] = bytes[1];

            bytes = IntToBCD(int.Parse(systemFile.SystemDateTime.ToString("yyMMdd")), 3);

            buffer[position++] = bytes[0];
            buffer[position++] = bytes[1];
            buffer[position++] = bytes[2];

            // One trailing byte is skipped without being written and still counts toward the
            // length.
            position++;

            // The length covers the whole record from start: 4 + 2 + 2 + 3 + 1 = 12, written
            // big-endian into the reserved slot.
            bytes = IntToHexBigEndian(position - start, 2);

            buffer[lengthPosition++] = bytes[0];
            buffer[lengthPosition] = bytes[1];
        }
    }
}
