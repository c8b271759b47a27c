/*
 * Turns one special-message record into a YapDigiSpecialMessageFile using the same layout as the
 * shop-name decoder: BCD message number, big-endian record length, little-endian label type, then
 * font-size, length and text entries. Entries are read until i reaches byteLength - 1 or a 0x0C
 * separator is seen. Any exception, such as a read past the end of a short array, is caught, so
 * the caller gets a partly filled file with IsCorrupted set rather than an exception.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decodes bytes representing a YapDigiSpecialMessageFile.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeSpecialMessageTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPDecodeSpecialMessageTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPDecodeSpecialMessageTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes representing a YapDigiSpecialMessageFile.</param>
        /// <returns>The YapDigiSpecialMessageFile.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiSpecialMessageFile file = new YapDigiSpecialMessageFile();
            int i = 0;
            try
            {
                //Decode data

                Byte[] intRead = new Byte[4];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                intRead[2] = bytes[i++];
                intRead[3] = bytes[i++];
                file.SpecialMessageNumber = EncodeHelper.BCDToInt(intRead);

                Int32 byteLength = (bytes[i++] << 8) + bytes[i++];

                intRead = new Byte[2];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                file.SpecialMessageLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)EncodeHelper.HexLittleEndianToInt(intRead));

                // The last byte of the record is the 0x0C terminator, hence the minus one. With no
                // entries the encoder writes a length of 8, and 8 < 7 fails, so
                // SpecialMessageNames stays empty.
                while (i < (byteLength - 1))
                {
                    YapDigiDeviceString devString = new YapDigiDeviceString();
                    String text = String.Empty;

                    devString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[i++]);

                    Byte length = bytes[i++];
                    // The length is a single byte, so one entry holds at most 255 encoded bytes,
                    // and a length of 0 reads no text bytes.
                    intRead = new Byte[length];
                    for (int j = 0; j < length; j++)
                    {
                        intRead[j] = bytes[i++];
                    }
                    text = EncodeHelper.BytesToString(intRead, this.CharacterEncoding);

                    devString.Text = text;
                    file.SpecialMessageNames.Add(devString);

                    if (bytes[i++] == 0x0C)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // The reported i is already one past the byte that could not be read, because i++
                // runs before the array access throws.
                file.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return file;
        }
    }
 }
