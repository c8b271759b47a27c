/*
 * Writes a YapDigiSpecialMessageFile into the shared buffer at i for the special-message decoder:
 * BCD message number, a 2-byte big-endian record length patched in at the end, a little-endian
 * label type, then SpecialMessageNames as entries. Each non-empty text becomes a font byte, a
 * length byte and its encoded bytes, with 0x0D between entries and 0x0C after the last one when
 * the list is not empty. An 823-byte budget trims the text that overruns it and ends the loop. The
 * caller must supply this file type, since as yields null for any other type.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Encodes YapDigiSpecialMessageFile into bytes.
    /// </summary>
    internal sealed class YapDigiSMTCPEncodeSpecialMessageTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPEncodeSpecialMessageTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPEncodeSpecialMessageTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="supportedFile">The YapDigiSpecialMessageFile.</param>
        /// <param name="buffer">The buffer to write to.</param>
        /// <param name="i">A reference to the buffer counter.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiSpecialMessageFile file = supportedFile as YapDigiSpecialMessageFile;

            // Calculating length
            int startIndex = i;

            // Writing indentifier
            Byte[] intOut = EncodeHelper.IntToBCD(file.SpecialMessageNumber, 4);
            buffer[i++] = intOut[0];
            buffer[i++] = intOut[1];
            buffer[i++] = intOut[2];
            buffer[i++] = intOut[3];

            int byteLengthIndex = i;
            i++;
            i++;

            intOut = EncodeHelper.IntToHexLittleEndian((Int32)GetLabelType(file.SpecialMessageLabelNumber), 2);
            buffer[i++] = intOut[0];
            buffer[i++] = intOut[1];

            Int32 maxTotalLength = 823; //hex 337
            Int32 noOfStrings = file.SpecialMessageNames.Count;
            Boolean written = false;
            if (noOfStrings > 0)
            {
                for (int l = 0; l < noOfStrings; l++)
                {
                    YapDigiDeviceString devString = file.SpecialMessageNames[l];
                    // Empty texts write nothing and do not count as written, so no 0x0D is placed
                    // for them.
                    if (devString.Text != String.Empty)
                    {
                        intOut = EncodeHelper.StringToBytes(devString.Text, this.CharacterEncoding);
                        Int32 length = intOut.Length;

                        if (written)
                        {
                            buffer[i++] = 0x0D;
                            maxTotalLength--;
                        }

                        buffer[i++] = (byte)GetFontSize(devString.FontSize);
                        written = true;
                        maxTotalLength--;

                        // A single length byte limits each entry to 255 encoded bytes, so longer
                        // texts are cut to their first 255 bytes.
                        if (length > 0xFF) { length = 0xFF; }
                        if (length > maxTotalLength) { length = (maxTotalLength - 1); }
                        buffer[i++] = (byte)length;
                        maxTotalLength--;
                        for (int j = 0; j < length; j++)
                        {
                            buffer[i++] = intOut[j];
                            maxTotalLength--;
                        }
                    }
                    if (maxTotalLength < 4) { break; }
                }
                buffer[i++] = 0x0C;
            }

            #region writing length to buffer
            // Counts from the BCD number to the terminator: one entry "Hi" gives 8 + 4 + 1 = 13,
            // written as 0x00, 0x0D.
            intOut = EncodeHelper.IntToHexBigEndian(i - startIndex, 2);
            buffer[byteLengthIndex++] = intOut[0];
            buffer[byteLengthIndex] = intOut[1];
            #endregion
        }
    }
 }
