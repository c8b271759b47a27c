/*
 * Encodes a password record into the caller's buffer at i: a 4-byte BCD password code, a 2-byte
 * length placeholder, then eight 3-byte packed passwords. The passwords are for the X, S, Z, P, U,
 * R, D and M modes, in the order the password decode job reads them. Each password goes through
 * IntNumberToSpecialFormat with a width of 6, and its characters are packed two per byte. The
 * length is written back into the placeholder at the end, and i is left just past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodePasswordTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodePasswordTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The file must be a YapDigiPasswordFile; otherwise the cast gives null and the first
            // property access throws.
            var f = supportedFile as YapDigiPasswordFile;

            int index = i;

            byte[] temp = EncodeHelper.IntToBCD(f.PasswordCode, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            int beginOfLengthData = i;
            ++i; // length high
            ++i; // length low

            // When the helper returns an empty string the slot is not written. i still moves 3
            // bytes, so later passwords stay at their fixed offsets.
            string temp2 = EncodeHelper.IntNumberToSpecialFormat(f.XModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    // Each pair of characters becomes one byte, with the first digit in the high
                    // nibble: "001234" packs to 0x00, 0x12, 0x34, which the decode job unpacks
                    // back to 1234.
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.SModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.ZModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.PModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.UModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.RModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.DModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            temp2 = EncodeHelper.IntNumberToSpecialFormat(f.MModePassword, 6);
            if (temp2 != string.Empty)
            {
                for (int c = 0; c < 6; c += 2)
                {
                    buffer[i++] = (byte)(((temp2[c] - 48) << 4) + (temp2[c + 1] - 48));
                }
            }
            else
            {
                i += 3;
            }

            // Every record has the same length because each slot advances i by 3 whether it is
            // written or not: 4 + 2 + 8 × 3 = 30, stored high byte first.
            temp = EncodeHelper.IntToHexBigEndian(i - index, 2);
            buffer[beginOfLengthData++] = temp[0];
            buffer[beginOfLengthData] = temp[1];
        }
    }
}
