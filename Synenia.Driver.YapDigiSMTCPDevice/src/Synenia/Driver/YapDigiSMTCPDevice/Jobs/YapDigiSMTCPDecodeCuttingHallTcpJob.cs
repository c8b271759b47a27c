/*
 * Decodes a cutting hall record into a YapDigiCuttingHallFile by walking a fixed layout with a
 * single index. The layout is a four-byte BCD number, a two-byte length, a two-byte linked country
 * and a 33-byte name, followed by five trailing bytes that are stepped over. Out-of-range reads
 * are caught, and the file is returned flagged as corrupted.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeCuttingHallTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeCuttingHallTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPDecodeCuttingHallTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiCuttingHallFile();
            int i = 0;

            try
            {
                byte[] temp;

                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];

                file.CuttingHallNumber = EncodeHelper.BCDToInt(temp);

                int fileByteCount = bytes[i++];
                fileByteCount += (bytes[i++] * 0x100);

                // The linked country goes through HexBigEndianToInt rather than the BCD helper,
                // matching the IntToHexBigEndian call the encoder uses for this field.
                temp = new byte[2];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];

                file.LinkedCuttingHallCountry = EncodeHelper.HexBigEndianToInt(temp);

                var cuttingHallName = string.Empty;
                temp = new byte[33];
                for (int nCuttingHallName = 0; nCuttingHallName < 33; ++nCuttingHallName)
                    temp[nCuttingHallName] = bytes[i++];
                cuttingHallName = EncodeHelper.BytesToString(temp, CharacterEncoding);
                file.CuttingHallName.Text = cuttingHallName.TrimEnd('\0');

                // These two steps only advance i, so offsets 41 to 45 are never bounds-checked. A
                // record cut off right after the name still decodes without IsCorrupted.
                i++; //One Source Number

                i += 4; //Cutting Hall Total Amount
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
