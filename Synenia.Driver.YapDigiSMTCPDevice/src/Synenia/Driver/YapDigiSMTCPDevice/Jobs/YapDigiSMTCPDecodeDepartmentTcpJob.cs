/*
 * Decodes a department record into a YapDigiDepartmentFile from a four-byte BCD code, a two-byte
 * length and a 16-byte name. A code-type byte follows on every device type except "SM5500".
 * Failing reads mark the returned file as corrupted rather than throwing.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeDepartmentTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeDepartmentTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPDecodeDepartmentTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            int i = 0;
            var file = new YapDigiDepartmentFile();

            try
            {
                byte[] temp;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.DepartmentCode = EncodeHelper.BCDToInt(temp);

                int fileByteCount = bytes[i++];
                fileByteCount += (bytes[i++] * 0x100);

                var departmentName = string.Empty;
                temp = new byte[16];
                for (int nDepartmentName = 0; nDepartmentName < 16; ++nDepartmentName)
                    temp[nDepartmentName] = bytes[i++];
                departmentName = EncodeHelper.BytesToString(temp, CharacterEncoding);
                file.DepartmentName.Text = departmentName.TrimEnd('\0');

                // On SM5500 the record is read as 22 bytes, and CodeType keeps the value it had
                // after construction. Other devices read a 23rd byte at offset 22 and cast it
                // straight to YapCodeTypes, so a byte with no matching enum member is kept as a
                // raw number.
                if (Device.DeviceType != "SM5500")
                    file.CodeType = (YapCodeTypes)bytes[i++];
            }
            catch (System.Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }

            return file;
        }
    }
}
