/*
 * Writes one clerk record into a caller-owned buffer starting at offset i, in the field order
 * YapDigiSm5500DecodeClerkTcpJob reads, and leaves i just past the record. Two bytes after the
 * clerk number are reserved first and filled at the end with the record length i - index. Because
 * every field has a fixed width, that length is 112 for every clerk. Nothing is bounds-checked:
 * the buffer must have 112 free bytes from i, or an IndexOutOfRangeException reaches the caller.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Jobs;


namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500EncodeClerkTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeClerkTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The as cast yields null for any other file type, and the first field access then
            // throws NullReferenceException.
            var clerk = supportedFile as YapDigiClerkFile;
            int index = 0;
            byte[] tab = null;

            index = i;

            // CLERK# - 4 CHAR BCD
            tab = EncodeHelper.IntToBCD(clerk.ClerkNumber, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            int indexInt = i;
            // indexInt keeps the position of the size slot; skipping the slot now keeps every
            // later field at its fixed offset.
            i = i + 2; // SIZE - 2 BYTES

            // Clerk's Name - 16 CHAR
            tab = EncodeHelper.StringToBytes(clerk.ClerkName, CharacterEncoding);
            int _tabLen = tab.Length;

            for (int j = 0; j < 16; j++)
            {
                // Positions past the encoded string are skipped, not zeroed, so they keep whatever
                // the buffer held; a string longer than 16 bytes is cut at 16.
                if (j < _tabLen)
                    buffer[i++] = tab[j];
                else
                    i++;
            }

            // PLU CODE TYPE - 1 CHAR
            buffer[i++] = (byte)clerk.CodeType;

            // FILE # - 1 CHAR
            buffer[i++] = (byte)clerk.ClerkFileNumber;

            // SCALE# - 4 CHAR BCD
            tab = EncodeHelper.IntToBCD(clerk.ClerkScaleNumber, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            // PASSWORD - 4 CHAR BCD
            tab = EncodeHelper.IntToBCD(clerk.ClerkPassword, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            // CLERK STATUS - 1 CHAR
            buffer[i++] = (byte)clerk.ClerkStatus;

            // ACCESS LEVEL - 1 CHAR
            buffer[i++] = (byte)clerk.ClerkAccessLevel;

            // LOWER PLU RANGE - 4 DIGIT BCD
            tab = EncodeHelper.IntToBCD(clerk.ClerkLowerPluRange, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            // UPPER PLU RANGE - 4 DIGIT BCD
            tab = EncodeHelper.IntToBCD(clerk.ClerkUpperPluRange, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            // LAST LOGIN TIME - 2 DIGIT BCD
            tab = new byte[2];
            tab = EncodeHelper.IntToBCD(clerk.ClerkLastLoginTime, 2);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];

            // PROFILE - 4 BYTES Reserved
            i = i + 4;

            // ALPHA NUMERIC PASSWORD - 64 CHAR
            tab = EncodeHelper.StringToBytes(clerk.ClerkAlphanumericPassword, CharacterEncoding);
            // ClerkProfile is never written: the four bytes just before the password keep the
            // buffer's earlier content.
            _tabLen = tab.Length;

            for (int j = 0; j < 64; j++)
            {
                // As with the name, the password is cut at 64 bytes, and unused positions are left
                // as they were.
                if (j < _tabLen)
                    buffer[i++] = tab[j];
                else
                    i++;
            }

            // SIZE
            tab = EncodeHelper.IntToHexBigEndian(i - index, 2);
            // Example: starting at i = 200, the record ends at 312, so 112 is passed to
            // IntToHexBigEndian and stored at offsets 204 and 205.
            buffer[indexInt++] = tab[0];
            buffer[indexInt] = tab[1];
        }
    }
}
