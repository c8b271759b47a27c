/*
 * Writes a password file as one fixed 30-byte record: a BCD code, a two-byte length slot, then the
 * eight passwords X, S, Z, P, U, R, D and M as three bytes of packed decimal digits each, and
 * finally the length. Each password is first turned into a six-character string by the base
 * class's IntNumberToSpecialFormat. An empty string means no password: its three bytes are skipped
 * and keep whatever the buffer held. The order must match the password decoder, which reads fields
 * by offset, and every branch moves the index by exactly three bytes.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PasswordEncoding
{
    sealed class PasswordEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PasswordEncodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractEncodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int index)
        {
            // The file must be a password file; otherwise the as cast yields null and the code
            // read throws.
            YapDigiPasswordFile custom = file as YapDigiPasswordFile;

            int startCRC = index;

            #region write password number in BCD format
            byte[] numberBCD = base.IntToBCD(custom.PasswordCode, 4);
            stream[index++] = numberBCD[0];
            stream[index++] = numberBCD[1];
            stream[index++] = numberBCD[2];
            stream[index++] = numberBCD[3];
            #endregion

            #region write lenght placeholder
            int lenghtIndex = index;

            index = index + 1;
            index = index + 1;
            #endregion

            #region x mode password
            // The packing below reads this string as three pairs of digit characters, so it
            // expects six of them.
            string password = base.IntNumberToSpecialFormat(custom.XModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    // Each pair becomes one byte with the first digit in the high nibble:
                    // subtracting 0x30 turns '7' into 7, and "123456" gives 0x12, 0x34, 0x56.
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                // Three bytes are skipped rather than written, so the next password still starts
                // at its fixed offset.
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region s mode password
            // The S mode password is packed the same way as the X mode password, three bytes
            // further on.
            password = base.IntNumberToSpecialFormat(custom.SModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region z mode password
            password = base.IntNumberToSpecialFormat(custom.ZModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region p mode password
            password = base.IntNumberToSpecialFormat(custom.PModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region u mode password
            password = base.IntNumberToSpecialFormat(custom.UModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region r mode password
            password = base.IntNumberToSpecialFormat(custom.RModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region d mode password
            password = base.IntNumberToSpecialFormat(custom.DModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region m mode password
            // The M mode password is the last field and ends at the record's 30th byte.
            password = base.IntNumberToSpecialFormat(custom.MModePassword, 6);

            if (password != string.Empty)
            {
                for (int i = 0; i < 6; i = i + 2)
                {
                    stream[index++] = (byte)(((password[i] - 0x30) << 4) + (password[i + 1] - 0x30));
                }
            }
            else // manage: null pass
            {
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region number to Hex placeholder: lenght
            // The length covers the record from its first byte; with 4 + 2 + 8 × 3, it is always
            // 30, written high byte first.
            byte[] bytesCrc = base.IntToHexBigEndian(index - startCRC, 2);
            stream[lenghtIndex++] = bytesCrc[0];
            stream[lenghtIndex] = bytesCrc[1];
            #endregion
        }
        #endregion
    }
}
