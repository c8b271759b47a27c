using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decodes bytes representing a YapDigiSlaughterhouseFile.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeSlaughterhouseTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPDecodeSlaughterhouseTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPDecodeSlaughterhouseTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes representing a YapDigiSlaughterhouseFile.</param>
        /// <returns>The YapDigiSlaughterhouseFile.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // The record is fixed size: number 4, length 2, country 2, name 33, flag 1, reserved
            // 4, for 46 bytes in all.
            YapDigiSlaughterhouseFile file = new YapDigiSlaughterhouseFile();
            int i = 0;
            try
            {
                //Decode data
                
                Byte[] intRead = new Byte[4];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                intRead[2] = bytes[i++];
                intRead[3] = bytes[i++];
                file.SlaughterhouseNumber = EncodeHelper.BCDToInt(intRead);

                // These two bytes hold the length written by the encoder and are ignored on read.
                Byte reserved = bytes[i++]; //Reserved font size. Always 0x00
                reserved = bytes[i++]; //Reserved font size. Always 0x00

                intRead = new Byte[2];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                // The country code is big-endian.
                file.LinkedSlaughterhouseCountry = EncodeHelper.HexBigEndianToInt(intRead);

                String text = String.Empty;
                // The name is a fixed 33-byte field. Unused bytes are zero, and TrimEnd removes
                // them.
                intRead = new Byte[33];
                for (int j = 0; j < 33; j++)
                {
                    intRead[j] = bytes[i++];
                }
                text = EncodeHelper.BytesToString(intRead, this.CharacterEncoding);
                file.SlaughterhouseName.Text = text.TrimEnd(new Char[] { (Char)0x00 });
                
                // Skips the flag byte and the four reserved bytes. These are not read, so a record
                // that lacks them is not flagged as corrupted.
                i++;
                i += 4;
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return file;
        }
    }
}
