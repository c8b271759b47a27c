using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Encodes YapDigiSlaughterhouseFile into bytes.
    /// </summary>
    internal sealed class YapDigiSMTCPEncodeSlaughterhouseTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPEncodeSlaughterhouseTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPEncodeSlaughterhouseTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="supportedFile">The YapDigiSlaughterhouseFile.</param>
        /// <param name="buffer">The buffer to write to.</param>
        /// <param name="i">A reference to the buffer counter.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiSlaughterhouseFile file = supportedFile as YapDigiSlaughterhouseFile;

            // Calculating length
            int startIndex = i;

            // Writing indentifier
            Byte[] intOut = EncodeHelper.IntToBCD(file.SlaughterhouseNumber, 4);
            buffer[i++] = intOut[0];
            buffer[i++] = intOut[1];
            buffer[i++] = intOut[2];
            buffer[i++] = intOut[3];

            //Reserved font size
            int byteLengthIndex = i;
            // Placeholder for the two-byte record length, which is written at the end.
            i++;
            i++;

            intOut = new Byte[2];
            // The country code is written big-endian, matching the decoder.
            intOut = EncodeHelper.IntToHexBigEndian(file.LinkedSlaughterhouseCountry, 2);
            buffer[i++] = intOut[0];
            buffer[i++] = intOut[1];


            intOut = EncodeHelper.StringToBytes(file.SlaughterhouseName.Text, this.CharacterEncoding);
            Int32 length = intOut.Length;
            // A name longer than 33 bytes is cut to 33. For a shorter name the rest of the field
            // is skipped, not written, so those bytes keep whatever the buffer already held.
            for (int l=0;l<33;l++)
            {
                if (l < length)
                {
                    buffer[i++] = intOut[l];
                }
                else
                {
                    i++;
                }
            }
            // The flag byte and four reserved bytes are skipped without being written.
            i++; //false
            i += 4; //reserved price settings

            #region writing length to buffer
            // The length always comes out as 46 here, because every field has a fixed size.
            intOut = EncodeHelper.IntToHexBigEndian(i - startIndex, 2);
            buffer[byteLengthIndex++] = intOut[0];
            buffer[byteLengthIndex] = intOut[1];
            #endregion
        }
    }
}
