/*
 * Writes one clerk record into a caller-supplied buffer, starting at the caller's index i and
 * advancing it by ref so the next record can follow directly. The two-byte length field after the
 * clerk number is reserved first and filled in last, once the record's full size is known. Padding
 * and reserved bytes are skipped rather than written, so they keep whatever the buffer held there.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeClerkTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeClerkTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPEncodeClerkTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="supportedFile">The supported file.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="i">The I.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The as cast yields null for any other file type, and the first property read then
            // throws. Nothing here catches that exception, or one for an index past the buffer's
            // end.
            var file = supportedFile as YapDigiClerkFile;

            int iStartIndex = i;
            byte[] temp;

            temp = EncodeHelper.IntToBCD(file.ClerkNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            // This is the position of the length field; the two increments below reserve its two
            // bytes.
            var iTotalFileByteFromPost = i;
            i++;
            i++;

            temp = EncodeHelper.StringToBytes(file.ClerkName, CharacterEncoding);
            int nClerkLength = temp.Length;
            // ClerkName fills exactly 16 bytes. A longer encoding is cut to its first 16 bytes,
            // and a shorter one leaves the remaining bytes untouched.
            for (int nClerkName = 0; nClerkName < 16; ++nClerkName)
            {
                if (nClerkName < nClerkLength)
                    buffer[i++] = temp[nClerkName];
                else
                    i++;
            }

            buffer[i++] = (byte)file.CodeType;
            buffer[i++] = (byte)file.ClerkFileNumber;

            temp = EncodeHelper.IntToBCD(file.ClerkScaleNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            temp = EncodeHelper.IntToBCD(file.ClerkPassword, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            buffer[i++] = (byte)file.ClerkStatus;
            buffer[i++] = (byte)file.ClerkAccessLevel;

            temp = EncodeHelper.IntToBCD(file.ClerkLowerPluRange, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            temp = EncodeHelper.IntToBCD(file.ClerkUpperPluRange, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            temp = new byte[2];
            temp = EncodeHelper.IntToBCD(file.ClerkLastLoginTime, 2);
            buffer[i++] = temp[0]; //last login time
            buffer[i++] = temp[1];

            // Four bytes after the login time are skipped before the 64-byte alphanumeric
            // password, which is cut or left short the same way as the name.
            i += 4;
            temp = EncodeHelper.StringToBytes(file.ClerkAlphanumericPassword, CharacterEncoding);
            int nPasswordLength = temp.Length;
            for (int nPassword = 0; nPassword < 64; ++nPassword)
            {
                if (nPassword < nPasswordLength)
                    buffer[i++] = temp[nPassword];
                else
                    i++;
            }

            // The length counts from the first byte of the clerk number, including the number and
            // the length slot: 4+2+16+1+1+4+4+1+1+4+4+2+4+64 = 112.
            temp = EncodeHelper.IntToHexBigEndian(i - iStartIndex, 2);
            buffer[iTotalFileByteFromPost++] = temp[0];
            buffer[iTotalFileByteFromPost] = temp[1];
        }
    }
}
