/*
 * Reads a 28-byte print format 2 record into a YapDigiPrintFormat2File. The record is a four-byte
 * BCD format number, two skipped bytes, a 20-byte name at offsets 6 to 25 decoded with the device
 * encoding and trimmed of trailing NULs, and a two-byte status at offsets 26 and 27. A read past
 * the end of the array, or any other exception, marks the returned file corrupted and records the
 * offset reached.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to decode Yap Digi print format 2 communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500DecodePrintFormat2TcpJob : YapDigiSM5500AbstractDecodeJob
    {

        public YapDigiSm5500DecodePrintFormat2TcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Decode the Yap Digi print format 2 communication job
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiPrintFormat2File supportedFile = new YapDigiPrintFormat2File();

            int i = 0;
            try
            {
                byte[] value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.PrintFormatNumber = EncodeHelper.BCDToInt(value);

                byte reserved1 = bytes[i++];
                byte reserved2 = bytes[i++];

                string decodedString = string.Empty;
                value = new byte[20];
                for (int z = 0; z < 20; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.Name = decodedString.TrimEnd('\0');

                value = new byte[2];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                // Status is read as a plain number, not as BCD like the format number.
                supportedFile.Status = EncodeHelper.HexLittleEndianToInt(value);
            }
            catch (Exception e)
            {
                // Fields read before the failure keep their values.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return supportedFile;
        }

    }
}
