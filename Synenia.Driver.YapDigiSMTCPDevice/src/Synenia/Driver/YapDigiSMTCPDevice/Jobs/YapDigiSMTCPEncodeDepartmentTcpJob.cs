/*
 * Encodes a department record at the caller's index as a four-byte BCD code, a reserved two-byte
 * length, a 16-byte name and a code-type byte. The length is patched in last, once i shows how
 * many bytes were written, and i stays advanced past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeDepartmentTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeDepartmentTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPEncodeDepartmentTcpJob(YapDigiAbstractDevice device)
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
            var file = supportedFile as YapDigiDepartmentFile;

            int iStartIndex = i;
            byte[] temp;

            temp = EncodeHelper.IntToBCD(file.DepartmentCode, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            var iTotalFileByteFromPost = i;
            i++;
            i++;

            temp = EncodeHelper.StringToBytes(file.DepartmentName.Text, CharacterEncoding);
            int nDepartmentLength = temp.Length;
            // Name bytes beyond 16 are dropped. If the name is shorter, the remaining slots are
            // skipped and keep the buffer's previous contents.
            for (int nDepartmentName = 0; nDepartmentName < 16; ++nDepartmentName)
            {
                if (nDepartmentName < nDepartmentLength)
                    buffer[i++] = temp[nDepartmentName];
                else
                    i++;
            }

            // The code type is always written here, giving 4+2+16+1 = 23 bytes.
            buffer[i++] = (byte)file.CodeType;

            // The size is counted from iStartIndex, so it includes the code and the length slot
            // itself.
            temp = EncodeHelper.IntToHexBigEndian(i - iStartIndex, 2);
            buffer[iTotalFileByteFromPost++] = temp[0];
            buffer[iTotalFileByteFromPost] = temp[1];
        }
    }
}
