/*
 * Encodes a cutting hall record at the caller's index in this order: the number, a reserved length
 * slot, the linked country and a 33-byte name, then five bytes that are only skipped. The record
 * size is patched into the length slot at the end, and i is left after the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeCuttingHallTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeCuttingHallTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPEncodeCuttingHallTcpJob(YapDigiAbstractDevice device)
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
            var file = supportedFile as YapDigiCuttingHallFile;

            int iStartIndex = i;
            byte[] temp;

            temp = EncodeHelper.IntToBCD(file.CuttingHallNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            var iTotalFileByteFromPost = i;
            i++;
            i++;

            temp = new byte[2];
            // The linked country is written as two bytes via IntToHexBigEndian, the counterpart of
            // HexBigEndianToInt in the decoder.
            temp = EncodeHelper.IntToHexBigEndian(file.LinkedCuttingHallCountry, 2);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];

            temp = EncodeHelper.StringToBytes(file.CuttingHallName.Text, CharacterEncoding);
            int nCuttingHallLength = temp.Length;
            // Name bytes beyond 33 are dropped. If the name is shorter, the rest of the slot is
            // skipped and left as it was.
            for (int nCuttingHallName = 0; nCuttingHallName < 33; ++nCuttingHallName)
            {
                if (nCuttingHallName < nCuttingHallLength)
                    buffer[i++] = temp[nCuttingHallName];
                else
                    i++;
            }

            // The one-source-number byte and the four-byte total amount slot are reserved but
            // never written, so whatever the buffer held there goes out.
            i++; //One Source Number

            i += 4;

            // The size is 4+2+2+33+1+4 = 46 bytes, counted from the cutting hall number.
            temp = EncodeHelper.IntToHexBigEndian(i - iStartIndex, 2);
            buffer[iTotalFileByteFromPost++] = temp[0];
            buffer[iTotalFileByteFromPost] = temp[1];
        }
    }
}
