/*
 * Decodes one clerk record from a byte array into a new YapDigiClerkFile by reading fixed-width
 * fields in order. A single running index i is shared by every step, so each read starts where the
 * previous one ended. Any failed read is caught and turned into a partially filled file flagged as
 * corrupted instead of an exception.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeClerkTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeClerkTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPDecodeClerkTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiClerkFile();
            // i is also reported in CorruptedInfo. Because bytes[i++] increments before the bounds
            // check throws, a 10-byte array fails with "i: 11".
            int i = 0;

            try
            {
                byte[] temp;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.ClerkNumber = EncodeHelper.BCDToInt(temp);

                // Two-byte record length, low byte first: 0x26, 0x00 gives 38. Nothing below
                // depends on it, because the reads that follow use fixed widths.
                int fileByteCount = bytes[i++];
                fileByteCount += (bytes[i++] * 0x100);

                var clerkName = string.Empty;
                temp = new byte[16];
                // The name occupies exactly 16 bytes whatever its text, and trailing NUL padding
                // is trimmed after conversion.
                for (int nClerkName = 0; nClerkName < 16; ++nClerkName)
                    temp[nClerkName] = bytes[i++];
                clerkName = EncodeHelper.BytesToString(temp, CharacterEncoding);
                file.ClerkName = clerkName.TrimEnd('\0');

                file.CodeType = (YapCodeTypes)bytes[i++];
                file.ClerkFileNumber = bytes[i++];

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.ClerkScaleNumber = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.ClerkPassword = EncodeHelper.BCDToInt(temp);

                file.ClerkStatus = (YapClerkStatusTypes)bytes[i++];
                file.ClerkAccessLevel = (YapClerkAccessLevelTypes)bytes[i++];

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.ClerkLowerPluRange = EncodeHelper.BCDToInt(temp);

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                // The last field read ends at offset 38, and any bytes after it are not read.
                file.ClerkUpperPluRange = EncodeHelper.BCDToInt(temp);
            }
            catch (System.Exception e)
            {
                // Fields assigned before the failure keep their values, so a returned file is only
                // complete when IsCorrupted is false.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }

            return file;
        }
    }
}
