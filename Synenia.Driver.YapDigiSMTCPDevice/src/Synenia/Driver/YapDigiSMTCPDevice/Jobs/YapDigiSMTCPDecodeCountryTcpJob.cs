/*
 * Decodes a country record into a YapDigiCountryFile from a four-byte BCD number, a two-byte
 * length, a 17-byte name and a one-byte flag, read in that order with one running index. A read
 * past the end of the array is caught and reported through IsCorrupted and CorruptedInfo, along
 * with the index reached.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeCountryTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeCountryTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPDecodeCountryTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiCountryFile();
            int i = 0;

            try
            {
                byte[] temp;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.CountryNumber = EncodeHelper.BCDToInt(temp);

                // Low byte first, then high byte times 0x100: for example 0x20, 0x00 gives 32.
                int fileByteCount = bytes[i++];
                fileByteCount += (bytes[i++] * 0x100);

                var countryName = string.Empty;
                temp = new byte[17];
                for (int nCountryName = 0; nCountryName < 17; ++nCountryName)
                    temp[nCountryName] = bytes[i++];
                countryName = EncodeHelper.BytesToString(temp, CharacterEncoding);
                file.CountryName.Text = countryName.TrimEnd('\0');

                // The flag byte is stepped over without being read, so an array that ends right
                // after the name does not reach the corrupted path.
                i++; //China Price Flag.

                countryName = EncodeHelper.BytesToString(temp, CharacterEncoding);
                file.CountryCode = countryName.TrimEnd('\0');
            }
            catch (System.Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return file;
        }
    }
}
