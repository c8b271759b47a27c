/*
 * Turns one shop-name record received over TCP into a YapDigiShopNameFile by reading a BCD shop
 * number, a big-endian record length, a little-endian label type and then a run of font-size,
 * length and text entries. The record length counts from the first byte of bytes, so it bounds the
 * entry loop, and a 0x0C byte after an entry ends the loop earlier. Any exception while reading
 * keeps the fields read so far and marks the file corrupted instead of throwing.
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
    /// Decodes bytes representing a YapDigiShopNameFile.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeShopNameTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Constructor for YapDigiSMTCPDecodeShopNameTcpJob.
        /// </summary>
        /// <param name="device">The device that has registered the job.</param>
        public YapDigiSMTCPDecodeShopNameTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="bytes">The bytes representing a YapDigiShopNameFile.</param>
        /// <returns>The YapDigiShopNameFile.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiShopNameFile file = new YapDigiShopNameFile();
            int i = 0;
            try
            {
                //Decode data

                Byte[] intRead = new Byte[4];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                intRead[2] = bytes[i++];
                intRead[3] = bytes[i++];
                file.ShopNumber = EncodeHelper.BCDToInt(intRead);

                // High byte first, so 0x01, 0x34 gives 308. The encoder writes this as the total
                // record size with the header included, so it is compared directly with i.
                Int32 byteLength = (bytes[i++] << 8) + bytes[i++];

                intRead = new Byte[2];
                intRead[0] = bytes[i++];
                intRead[1] = bytes[i++];
                file.ShopLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)EncodeHelper.HexLittleEndianToInt(intRead));

                while (i < (byteLength - 1))
                {
                    YapDigiDeviceString devString = new YapDigiDeviceString();
                    String text = String.Empty;

                    devString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[i++]);

                    Byte length = bytes[i++];
                    intRead = new Byte[length];
                    for (int j = 0; j < length; j++)
                    {
                        intRead[j] = bytes[i++];
                    }
                    text = EncodeHelper.BytesToString(intRead, this.CharacterEncoding);

                    devString.Text = text;
                    file.Names.Add(devString);

                    // Each entry is followed by one separator byte, which is consumed either way,
                    // and the 0x0D the encoder places between entries lets the loop continue. For
                    // a single entry "AB" the record length is 13 and this byte sits at index 12.
                    if (bytes[i++] == 0x0C) 
                    {
                        break;
                    }
                }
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
