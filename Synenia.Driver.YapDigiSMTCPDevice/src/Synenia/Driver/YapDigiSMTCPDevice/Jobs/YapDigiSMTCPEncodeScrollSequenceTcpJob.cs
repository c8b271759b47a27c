/*
 * Writes a YapDigiScrollSequenceFile into the shared buffer at i as a fixed 21-byte record: a
 * 4-byte BCD sequence number, a 2-byte length, and three 5-byte scroll entries. The scroll-mode
 * and display bytes are translated differently when Device.DeviceType is exactly "SM5500". The two
 * bytes after the number are skipped first and filled at the end with the count written since
 * startIndex. The caller must pass this file type and a buffer with room for 21 bytes, and i is
 * left just past the record.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Encodes YapDigiScrollSequenceFile into bytes.
    /// </summary>
    internal sealed class YapDigiSMTCPEncodeScrollSequenceTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPEncodeScrollSequenceTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPEncodeScrollSequenceTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="supportedFile">The YapDigiScrollSequenceFile.</param>
        /// <param name="buffer">The buffer to write to.</param>
        /// <param name="i">A reference to the buffer counter.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiScrollSequenceFile file = supportedFile as YapDigiScrollSequenceFile;

            // Calculating length
            int startIndex = i;

            // Writing indentifier
            Byte[] intOut = EncodeHelper.IntToBCD(file.ScrollSequenceNumber, 4);
            buffer[i++] = intOut[0];
            buffer[i++] = intOut[1];
            buffer[i++] = intOut[2];
            buffer[i++] = intOut[3];

            //Reserved font size
            int byteLengthIndex = i;
            i++;
            i++;

            // Pads the list to three entries with default YapDigiScrollText objects, which adds
            // them to the caller's file. Entries beyond the third are never written.
            int noOfScrolls = 3 - file.ScrollTexts.Count;
            if (noOfScrolls > 0)
            {
                for (int l = 0; l < noOfScrolls; l++)
                {
                    file.ScrollTexts.Add(new YapDigiScrollText());
                }
            }

            for (int l = 0; l < 3; l++)
            {
                buffer[i++] = (byte)file.ScrollTexts[l].MessageGroup;
                buffer[i++] = (byte)file.ScrollTexts[l].File;

                // For SM5500 the mode is mapped so that 1 becomes 0, 4 becomes 2 and any other
                // value becomes 1. Other devices keep the value, except that 4 is sent as 1 and
                // marked by the display byte below.
                if (this.Device.DeviceType == "SM5500")
                {
                    if ((byte)file.ScrollTexts[l].Scroll == 1) //static
                    {
                        buffer[i++] = 0;
                    }
                    else if ((byte)file.ScrollTexts[l].Scroll == 4) //display stats
                    {
                        buffer[i++] = 2;
                    }
                    else
                    {
                        buffer[i++] = 1;
                    }
                }
                else
                {
                    if ((byte)file.ScrollTexts[l].Scroll == 4)
                    {
                        buffer[i++] = 1;
                    }
                    else
                    {
                        buffer[i++] = (byte)file.ScrollTexts[l].Scroll;
                    }
                }

                if (this.Device.DeviceType == "SM5500")
                {
                    buffer[i++] = (byte)file.ScrollTexts[l].Display;
                }
                else
                {
                    // Non-SM5500 devices ignore Display: the byte is 0 when Scroll is 4 and 1
                    // otherwise, so Scroll 4 goes out as scroll 1 with display 0.
                    if ((byte)file.ScrollTexts[l].Scroll == 4)
                    {
                        buffer[i++] = 0;
                    }
                    else
                    {
                        buffer[i++] = 1;
                    }
                }
                buffer[i++] = (byte)file.ScrollTexts[l].Speed;
            }

            #region writing length to buffer
            // Always 4 + 2 + 3 times 5 = 21, written as 0x00, 0x15 over the two skipped bytes.
            intOut = EncodeHelper.IntToHexBigEndian(i - startIndex, 2);
            buffer[byteLengthIndex++] = intOut[0];
            buffer[byteLengthIndex] = intOut[1];
            #endregion
        }
    }
}
