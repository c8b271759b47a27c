/*
 * Decodes a password record into a YapDigiPasswordFile, 30 bytes in all: a 4-byte BCD password
 * code, two discarded bytes, then eight 3-byte passwords for the X, S, Z, P, U, R, D and M modes
 * starting at offsets 6, 9, 12 and so on up to 27. Each password is unpacked nibble by nibble into
 * a six-character digit string and parsed as an int, mirroring the packing in the password encode
 * job. Any exception, including a parse failure, marks the file as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodePasswordTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodePasswordTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var f = new YapDigiPasswordFile();
            int index = 0;
            try
            {
                byte[] temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.PasswordCode = EncodeHelper.BCDToInt(temp);

                // Offsets 4 and 5 are read and discarded; the password encode job writes the
                // record length there.
                byte temp2 = bytes[index++];
                temp2 = bytes[index++];

                string temp3 = string.Empty;
                byte bt;

                // Handle X mode password
                for (int i = 0; i < 3; ++i)
                {
                    // The high nibble plus 48 becomes an ASCII digit '0' to '9'. A nibble of 10 to
                    // 15 yields a character past '9', which makes int.Parse throw and the record
                    // be flagged as corrupted.
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    // Shifting left and casting to byte drops the high nibble, so the following
                    // shift right leaves only the low nibble; for 0x34 this loop step gives '3'
                    // then '4'.
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                // Leading zeros vanish in the parse: bytes 0x00 0x12 0x34 give "001234" and then
                // 1234.
                f.XModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle S mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.SModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle Z mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.ZModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle P mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.PModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle U mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.UModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle R mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.RModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle D mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                f.DModePassword = int.Parse(temp3);

                temp3 = string.Empty;
                // Handle M mode password
                for (int i = 0; i < 3; ++i)
                {
                    temp3 += (char)((bytes[index] >> 4) + 48);
                    bt = (byte)(bytes[index++] << 4);
                    temp3 += (char)((bt >> 4) + 48);
                }
                // The M mode password is the last field, at offsets 27 to 29.
                f.MModePassword = int.Parse(temp3);
            }
            catch (Exception exc)
            {
                // Passwords parsed before the failure stay set, and the rest keep their defaults.
                f.IsCorrupted = true;
                f.CorruptedInfo = "i: " + index + " - " + exc.ToString();
            }
            return f;
        }
    }
}
