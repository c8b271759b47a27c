/*
 * Encodes a country record into the shared buffer at index i, reserving a two-byte length slot
 * after the country number and back-filling it with the record size at the end. Text fields go
 * into fixed-width slots: 17 bytes for the name and 4 for the code. Bytes beyond the encoded text,
 * and the flag byte, are skipped, so they keep the buffer's existing contents.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeCountryTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeCountryTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPEncodeCountryTcpJob(YapDigiAbstractDevice device)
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
            var file = supportedFile as YapDigiCountryFile;

            int iStartIndex = i;
            byte[] temp;

            temp = EncodeHelper.IntToBCD(file.CountryNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            var iTotalFileByteFromPost = i;
            i++;
            i++;

            temp = EncodeHelper.StringToBytes(file.CountryName.Text, CharacterEncoding);
            int nCountryLength = temp.Length;
            // An encoded name longer than 17 bytes is truncated to its first 17 bytes. A shorter
            // one leaves the rest of the slot as it was.
            for (int nCountryName = 0; nCountryName < 17; ++nCountryName)
            {
                if (nCountryName < nCountryLength)
                    buffer[i++] = temp[nCountryName];
                else
                    i++;
            }

            i++; //China Price Flag.

            // The four-byte BCD value written here sits directly after the skipped flag byte, at
            // offset 24 of the record.
            temp = EncodeHelper.IntToBCD(file.CountryCoolClassNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            temp = EncodeHelper.StringToBytes(file.CountryCode, CharacterEncoding);
            nCountryLength = temp.Length;
            // nCountryLength is reused here for the code's byte count, and only the first 4 bytes
            // of the code are written.
            for (int nCountryName = 0; nCountryName < 4; ++nCountryName)
            {
                if (nCountryName < nCountryLength)
                    buffer[i++] = temp[nCountryName];
                else
                    i++;
            }

            // The record size, counted from the first byte, is 4+2+17+1+4+4 = 32 and is written
            // into the reserved slot. i is left just past the code, ready for the next record.
            temp = EncodeHelper.IntToHexBigEndian(i - iStartIndex, 2);
            buffer[iTotalFileByteFromPost++] = temp[0];
            buffer[iTotalFileByteFromPost] = temp[1];
        }
    }
}
