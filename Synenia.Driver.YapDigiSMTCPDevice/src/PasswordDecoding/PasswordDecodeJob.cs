/*
 * Parses one password record into a password file: a BCD code, a two-byte length, then eight
 * passwords in the order X, S, Z, P, U, R, D and M. Each password is three bytes holding six
 * decimal digits, two to a byte. Each nibble becomes a digit character, the six characters are
 * parsed as an integer, and the index moves three bytes on. Any failure, including a nibble that
 * is not a decimal digit, flags the file as corrupted with the failing index and exception text
 * and keeps the passwords read so far.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpPasswordDecoding
{
    sealed class PasswordDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PasswordDecodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractDecodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] stream)
        {
            YapDigiPasswordFile file = new YapDigiPasswordFile();

            int index = 0;

            try
            {
                #region id: number (4 digits BCD)
                byte[] numberBCD = new byte[4];
                numberBCD[0] = stream[index++];
                numberBCD[1] = stream[index++];
                numberBCD[2] = stream[index++];
                numberBCD[3] = stream[index++];

                file.PasswordCode = base.BCDToInt(numberBCD);
                #endregion

                // The record has a fixed size, so parsing goes by offset, and this value only
                // moves the index on.
                int lenghtData = (stream[index++] << 8) + stream[index++];

                #region x mode password
                string data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    // The high nibble plus 0x30 gives its digit character, so 0x37 yields '3'.
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    // Shifting left by four and casting to byte drops the high nibble, so the
                    // shift right on the next line leaves the low one: 0x37 becomes 0x70, then 7,
                    // and the byte yields "37".
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                // Bytes 0x01 0x23 0x45 build "012345", which parses as 12345. A nibble such as 0xA
                // gives ':', and Parse throws a FormatException that is caught below.
                file.XModePassword = Int32.Parse(data);
                #endregion

                #region s mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                // The S mode password has the same three-byte, six-digit layout as the X mode
                // password, at the next offset.
                file.SModePassword = Int32.Parse(data);
                #endregion

                #region z mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                file.ZModePassword = Int32.Parse(data);
                #endregion

                #region p mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                file.PModePassword = Int32.Parse(data);
                #endregion

                #region u mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                file.UModePassword = Int32.Parse(data);
                #endregion

                #region r mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                file.RModePassword = Int32.Parse(data);
                #endregion

                #region d mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                // The D mode password is the seventh field, starting 18 bytes after the X mode
                // password.
                file.DModePassword = Int32.Parse(data);
                #endregion

                #region m mode password
                data = string.Empty;

                for (int ii = 0; ii < 3; ii++)
                {
                    data = data + ((char)((stream[index] >> 4) + 0x30)).ToString();
                    byte lowByte = (byte)(stream[index++] << 4);
                    data = data + ((char)((lowByte >> 4) + 0x30)).ToString();
                }

                // The M mode password is the last field, and it ends the record at byte 30.
                file.MModePassword = Int32.Parse(data);
                #endregion
            }
            catch (Exception ex)
            {
                // index shows how far parsing had got when the exception was thrown, which locates
                // the bad field.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
