/*
 * Decodes one advertisement record from the SM TCP byte format into a YapDigiAdvertisementFile,
 * reading the layout that the advertisement encode job writes. The record holds a 4-byte BCD
 * number, a 2-byte big-endian size counted from the record start, and a 2-byte little-endian label
 * type. Name entries follow. A read past the end of the array is caught and marks the file
 * corrupted instead of throwing.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeAdvertisementTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodeAdvertisementTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(Byte[] bytes)
        {
            YapDigiAdvertisementFile file = new YapDigiAdvertisementFile();

            Int32 i = 0;
            try
            {
                Byte[] tmp = new Byte[4];

                tmp[0] = bytes[i++];
                tmp[1] = bytes[i++];
                tmp[2] = bytes[i++];
                tmp[3] = bytes[i++];
                file.AdvertisementNumber = tmp.BCDToInt();

                // The first byte read is the high byte, because C# evaluates operands left to
                // right. The value is the total record length the encoder writes, header included.
                var size = (Int32)((bytes[i++] << 8) + bytes[i++]);

                tmp = new Byte[2];
                tmp[0] = bytes[i++];
                tmp[1] = bytes[i++];
                file.AdvertisementLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)tmp.HexLittleEndianToInt());

                // Each entry is a font-size byte, a length byte and that many text bytes, followed
                // by a separator. 0x0C ends the list, and any other byte (the encoder writes 0x0D)
                // means another entry follows.
                do
                {
                    // Stops before reading an entry once the offset reaches the end of the
                    // declared size. A record with no names has size 8, so i = 8 >= 7 and the list
                    // stays empty.
                    if (i >= (size - 1))
                    {
                        break;
                    }

                    YapDigiDeviceString name = new YapDigiDeviceString();

                    String text = String.Empty;
                    name.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[i++]);

                    var len = (Byte)bytes[i++];

                    tmp = new Byte[len];

                    for (Int32 j = 0; j < len; j++)
                    {
                        tmp[j] = bytes[i++];
                    }

                    text = tmp.BytesToString(this.CharacterEncoding);
                    name.Text = text;

                    file.AdvertisementNames.Add(name);
                }
                while (bytes[i++] != (Byte)0xC);
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // Records the offset reached so a truncated or malformed record can be located.
                // Names decoded before the failure stay in the file.
                file.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return file;
        }
    }
}
