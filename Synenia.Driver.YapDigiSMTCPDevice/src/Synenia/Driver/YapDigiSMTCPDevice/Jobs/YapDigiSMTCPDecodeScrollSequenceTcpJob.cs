using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decodes bytes representing a YapDigiScrollSequenceFile.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeScrollSequenceTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPDecodeScrollSequenceTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPDecodeScrollSequenceTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes representing a YapDigiScrollSequenceFile.</param>
        /// <returns>The YapDigiScrollSequenceFile.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // On any failure the caller gets a file marked IsCorrupted instead of an exception. A
            // record that is too short throws here when a read runs past the end of bytes.
            YapDigiScrollSequenceFile file = new YapDigiScrollSequenceFile();
            int i = 0;
            try
            {
                //Decode data
                Byte[] scrollSequenceNumberBuffer = new Byte[4];
                scrollSequenceNumberBuffer[0] = bytes[i++];
                scrollSequenceNumberBuffer[1] = bytes[i++];
                scrollSequenceNumberBuffer[2] = bytes[i++];
                scrollSequenceNumberBuffer[3] = bytes[i++];
                // The first four bytes hold the scroll sequence number in BCD.
                file.ScrollSequenceNumber = EncodeHelper.BCDToInt(scrollSequenceNumberBuffer);

                // These two bytes are skipped on read. The encoder fills this same slot with the
                // record length.
                Byte reserved = bytes[i++]; //Reserved font size. Always 0x00
                reserved = bytes[i++]; //Reserved font size. Always 0x00

                // The record always holds exactly three entries of five bytes each. That makes the
                // full record 4 + 2 + 15 = 21 bytes.
                for (int l = 0; l < 3; l++)
                {
                    YapDigiScrollText scrollText = new YapDigiScrollText();
                    scrollText.MessageGroup = bytes[i++];
                    scrollText.File = bytes[i++];
                    scrollText.Scroll = bytes[i++];
                    scrollText.Display = bytes[i++];
                    scrollText.Speed = bytes[i++];
                    file.ScrollTexts.Add(scrollText);
                }

            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // i is the offset the read had reached when it failed, which points near the
                // missing or bad byte.
                file.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return file;
        }
    }
}
